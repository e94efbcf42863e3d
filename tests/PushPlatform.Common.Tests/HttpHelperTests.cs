/*
 * Runs HttpHelper against a real loopback HttpListener, started for each test on a background
 * thread and closed in Dispose. The tests check how objects become query strings or form bodies
 * and how an upload's multipart body is laid out. They also check failure on an unreachable https
 * address, and resuming a partial download with and without server Range support.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using PushPlatform.Common.Util;
    using Xunit;

    /// <summary>
    /// An HttpListener on a free loopback port: /file serves a fixed text honouring Range, /whole
    /// the same text ignoring Range, any other path echoes the method, query string and body, with
    /// status 201 on /created.
    /// </summary>
    public class HttpHelperTests : IDisposable
    {
        private const string FileText = "0123456789abcdefghijklmnopqrstuvwxyz";
        private readonly HttpListener listener = new HttpListener();
        private readonly string url = "http://127.0.0.1:" + PushServicesFixture.FreePort() + "/";

        public HttpHelperTests()
        {
            listener.Prefixes.Add(url);
            listener.Start();
            // The thread is a background thread so the test process can exit while Serve is
            // blocked in GetContext.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, GetContext throws and the serving thread
                // returns.
                try { context = listener.GetContext(); } catch (Exception) { return; }
                byte[] reply;
                string path = context.Request.Url.AbsolutePath;
                if (path == "/file" || path == "/whole")
                {
                    string range = path == "/file" ? context.Request.Headers["Range"] : null;
                    // A header such as "bytes=10-" yields 10: the first six characters are skipped
                    // and the trailing dash trimmed.
                    int from = range == null ? 0 : int.Parse(range.Substring(6).TrimEnd('-'));
                    // 206 is sent only for a nonzero start, so a request without Range, or any
                    // request to /whole, gets 200 and the full text.
                    if (from > 0) context.Response.StatusCode = 206;
                    reply = Encoding.UTF8.GetBytes(FileText.Substring(from));
                }
                else
                {
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    if (path == "/created") context.Response.StatusCode = 201;
                    reply = Encoding.UTF8.GetBytes(context.Request.HttpMethod + "|" + context.Request.Url.Query + "|" + body);
                }
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        [Fact(Timeout = 20000)]
        public async Task GetAndPostSendTheObjectsProperties()
        {
            var http = HttpHelper.Instance();
            Assert.Equal("GET|?a=1&b=x|", http.GetResponse(url + "echo", new { a = 1, b = "x" }, null));
            // POST sends the properties as the body instead, the lowercase method name is
            // accepted, and " x " arrives trimmed to x.
            Assert.Equal("POST||a=1&b=x", http.GetResponse(url + "echo", new { a = 1, b = " x " }, "post"));
            // A null value is sent as empty, and values are form-encoded: a space becomes + and &
            // becomes %26.
            Assert.Equal("GET|?a=&b=x+y%26z|", http.GetResponse(url + "echo", new { a = (string)null, b = "x y&z" }, null));
            // A 201 status still yields the body rather than an error, and a null object sends no
            // parameters.
            Assert.Equal("POST||", await Task.Run(() => http.GetResponse(url + "created", null, "POST")));
            // An empty url is rejected before any request is made, with this exact message.
            Assert.Equal("url can not by empty", Assert.Throws<Exception>(() => http.GetResponse("", null, "GET")).Message);
        }

        [Fact]
        public void UploadSendsAMultipartForm()
        {
            string answer = HttpHelper.Instance().HttpUploadFile(url + "upload", "a.txt", new MemoryStream(Encoding.UTF8.GetBytes("file body")),
                new Dictionary<string, string> { { "owner", "li" } }, Encoding.UTF8);
            // The echo starts with the method, an empty query, and then the body, which opens with
            // the first boundary's "--".
            Assert.StartsWith("POST||--", answer);
            Assert.Contains("name=\"owner\"\r\n\r\nli\r\n", answer);
            // The file part is named fileName, typed application/octet-stream and followed by
            // another boundary.
            Assert.Contains("name=\"fileName\"; filename=\"a.txt\"\r\nContent-Type: application/octet-stream\r\n\r\nfile body\r\n--", answer);

            string https = "https://127.0.0.1:" + PushServicesFixture.FreePort() + "/upload";
            // Nothing listens on this https port, so the upload fails with a WebException. The
            // next line checks that ServicePointManager.SecurityProtocol is still SystemDefault
            // afterwards.
            Assert.ThrowsAny<WebException>(() => HttpHelper.Instance().HttpUploadFile(https, "a.txt", new MemoryStream(), null, Encoding.UTF8));
            Assert.Equal(SecurityProtocolType.SystemDefault, ServicePointManager.SecurityProtocol);
        }

        [Fact]
        public void DownloadResumesAfterThePartAlreadySaved()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                // Ten characters are already saved, so the download must ask for the rest from
                // offset 10 and append it, leaving the full text.
                File.WriteAllText(path, FileText.Substring(0, 10));
                Assert.True(HttpHelper.Instance().DeownloadFile(url + "file", path));
                Assert.Equal(FileText, File.ReadAllText(path));
                File.WriteAllText(path, FileText.Substring(0, 10));
                // /whole ignores Range and sends everything with 200, yet the file must end as the
                // full text, without the first ten characters doubled.
                Assert.True(HttpHelper.Instance().DeownloadFile(url + "whole", path));
                Assert.Equal(FileText, File.ReadAllText(path));

                // No listener is on this fresh port, so the refused connection must give false
                // rather than an exception.
                string refused = "http://127.0.0.1:" + PushServicesFixture.FreePort() + "/file";
                Assert.False(HttpHelper.Instance().DeownloadFile(refused, path + ".2"));
            }
            finally
            {
                // File.Delete does nothing for a missing file, so both deletes run even when
                // path.2 was never written.
                File.Delete(path);
                File.Delete(path + ".2");
            }
        }
    }
}
