/*
 * Runs a real HTTP round trip on the loopback address. A listener on a free port checks the posted
 * body and answers "received", while the test checks that RequestCompleted reports that text and
 * that the content type, user agent and added header reached the server. A second test checks that
 * a request with no URL reports "Invalid request URL." through ErrorOccurred.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using WALTRCrashReporter.Models;
using Xunit;

public class PostRequestTests
{
    [Fact]
    public async Task PostsTheBodyAndHeadersAndReportsTheAnswer()
    {
        // Port 0 lets the system pick a free port; it is stopped again so HttpListener can take
        // that port for its prefix.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        // HttpListener prefixes must end in a slash.
        string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/report/";
        port.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        // GetContext blocks until one request arrives, so the server side runs on a worker task
        // while the test sends.
        Task<HttpListenerRequest> served = Task.Run(() =>
        {
            HttpListenerContext context = listener.GetContext();
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                // A failed assertion here surfaces when the task is awaited below.
                Assert.Equal("{\"crash\":1}", reader.ReadToEnd());
            }
            byte[] answer = Encoding.UTF8.GetBytes("received");
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            // Closing the response ends it, so the client can read the whole answer.
            context.Response.Close();
            return context.Request;
        });

        var request = new PostRequest(url)
        {
            ContentType = "application/json",
            UserAgent = "CrashReporter",
            Data = Encoding.UTF8.GetBytes("{\"crash\":1}"),
        };
        request.Headers.Add("X-App", "reporter");
        string completed = null;
        Exception error = null;
        request.RequestCompleted += (stream, text) => completed = text;
        request.ErrorOccurred += exception => error = exception;
        request.Send();

        HttpListenerRequest received = await served;
        Assert.Null(error);
        Assert.Equal("received", completed);
        Assert.Equal("application/json", received.ContentType);
        Assert.Equal("CrashReporter", received.UserAgent);
        Assert.Equal("reporter", received.Headers["X-App"]);
    }

    [Fact]
    public void AnEmptyUrlRaisesTheErrorEvent()
    {
        var request = new PostRequest();
        Exception error = null;
        request.ErrorOccurred += exception => error = exception;
        request.Send();
        // The null-conditional yields null when no error was raised, which also fails the check.
        Assert.Equal("Invalid request URL.", error?.Message);
    }
}
