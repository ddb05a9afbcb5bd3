/*
 * Sends an HTTP POST built from the inherited URL, headers and user agent plus this class's
 * content type and body. It reports the response text through RaiseRequestCompleted, or any
 * failure through RaiseErrorOccurred.
 */
using System.IO;

namespace WALTRCrashReporter.Models
{
  public class PostRequest : BaseWebRequest
  {
    private string mContentType;
    private byte[] mData;

    public PostRequest()
    {
    }
    public PostRequest(string url)
    {
      Url = url;
    }

    public string ContentType
    {
      get { return mContentType; }
      set { mContentType = value; }
    }
    public byte[] Data
    {
      get { return mData; }
      set { mData = value; }
    }

    protected override void MakeRequest()
    {
      // A null or empty URL is reported as an error rather than thrown.
      if (string.IsNullOrEmpty(Url))
      {
        RaiseErrorOccurred(new System.Exception("Invalid request URL."));
        return;
      }

      try
      {
        Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
        Request.Method = "POST";
        Request.Headers = Headers;

        if (!string.IsNullOrEmpty(ContentType)) { Request.ContentType = ContentType; }
        if (!string.IsNullOrEmpty(UserAgent)) { Request.UserAgent = UserAgent; }
        if (Data != null)
        {
          // ContentLength must be set before the request stream is opened; a 512-byte body gives
          // 512.
          Request.ContentLength = Data.Length;

          using (Stream reqStream = Request.GetRequestStream())
          {
            reqStream.Write(Data, 0, Data.Length);
          }
        }

        using (System.Net.WebResponse response = Request.GetResponse())
        {
          using (Stream stream = response.GetResponseStream())
          {
            // A null response stream still counts as completion, with empty text.
            if (stream == null) { 
              RaiseRequestCompleted(null, string.Empty);
              return;
            }

            using (StreamReader reader = new StreamReader(stream))
            {
              // The reader consumes the stream first, so the text argument carries the body.
              RaiseRequestCompleted(stream, reader.ReadToEnd());
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        // Failures go to the error path instead of propagating, including HTTP error statuses that
        // GetResponse raises as WebException.
        RaiseErrorOccurred(ex);
      }
    }
  }
}
