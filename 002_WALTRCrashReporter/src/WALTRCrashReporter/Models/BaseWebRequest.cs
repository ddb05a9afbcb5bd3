using System;
using System.IO;
using System.Net;

namespace WALTRCrashReporter.Models
{
  /// <summary>
  /// The address, headers and user agent of a web request, and the events through which a derived
  /// request reports its answer or its failure.
  /// </summary>
  public abstract class BaseWebRequest
  {
    /// <summary>Raised with the response stream and the response text.</summary>
    public event Action<Stream, string> RequestCompleted;
    /// <summary>Raised with the exception when the request could not be made or failed.</summary>
    public event Action<Exception> ErrorOccurred;

    public string Url { get; set; }
    public WebHeaderCollection Headers { get; set; } = new WebHeaderCollection();
    public string UserAgent { get; set; }
    public HttpWebRequest Request { get; protected set; }

    /// <summary>Sends the request; the outcome arrives through the events.</summary>
    public void Send()
    {
      MakeRequest();
    }

    protected abstract void MakeRequest();

    protected void RaiseRequestCompleted(Stream stream, string response)
    {
      RequestCompleted?.Invoke(stream, response);
    }

    protected void RaiseErrorOccurred(Exception exception)
    {
      ErrorOccurred?.Invoke(exception);
    }
  }
}
