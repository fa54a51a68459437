/*
 * Runs a small HTTP server on the loopback address for the tests, serving pages registered by path
 * from its own background thread. Each page records how many requests it got and the Cookie and
 * User-Agent of the latest one, so tests can check both what was fetched and how it was asked for.
 * Dispose stops the listener, which also ends the serving thread.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tool.Tests
{
    /// <summary>
    /// A web site on 127.0.0.1 that serves the pages a test gives it, each after its Delay in
    /// milliseconds; the first Failures requests of a page answer 500, and what it doesn't hold
    /// answers 404.
    /// </summary>
    public sealed class Site : IDisposable
    {
        /// <summary>
        /// Answer and record for one path. The test sets Body, Type, Failures, FailStatus and
        /// Delay, while the serving thread writes Requests, Cookie and UserAgent.
        /// </summary>
        public class Page
        {
            public byte[] Body;
            public string Type;
            public int Failures;
            /// <summary>
            /// Status used for the failing requests; tests set 404 to imitate a missing file
            /// instead of a server error.
            /// </summary>
            public int FailStatus = 500;
            public int Requests;
            public int Delay;
            public string Cookie;
            public string UserAgent;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, Page> pages = new ConcurrentDictionary<string, Page>();

        public Site(int port = 0)
        {
            // Port 0 means take one that is free at start-up.
            Root = "http://127.0.0.1:" + (port == 0 ? FreePort() : port) + "/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get; }

        public Page Add(string path, string text, string type = "text/html", Encoding encoding = null)
        {
            return Add(path, (encoding ?? Encoding.UTF8).GetBytes(text), type);
        }

        public Page Add(string path, byte[] body, string type)
        {
            // Adding a path again replaces its page, and with it the request count.
            return pages[path] = new Page { Body = body, Type = type };
        }

        /// <summary>
        /// Throws KeyNotFoundException for a path that was never added.
        /// </summary>
        public Page this[string path] => pages[path];

        /// <summary>
        /// An address on this machine where nothing answers.
        /// </summary>
        public static string Down => "http://127.0.0.1:" + FreePort() + "/";

        /// <summary>
        /// Binds a listener to port 0 so the system assigns a free port, reads its number and
        /// releases it. The port is only known to be free at that moment.
        /// </summary>
        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // GetContext throws once Dispose closes the listener, which ends this thread.
                    return;
                }
                var response = context.Response;
                // The path with its query is tried first, then the path alone. So
                // "/css/site.css?v=2" is served by a page added as "/css/site.css" unless one was
                // added with the query.
                if (pages.TryGetValue(context.Request.Url.PathAndQuery, out var page) || pages.TryGetValue(context.Request.Url.AbsolutePath, out page))
                {
                    page.Cookie = context.Request.Headers["Cookie"];
                    page.UserAgent = context.Request.UserAgent;
                    // Interlocked.Increment returns the new count. With Failures at 1, the first
                    // request gets count 1, which is not above 1, so it gets FailStatus; the
                    // second gets 2 and so 200.
                    response.StatusCode = Interlocked.Increment(ref page.Requests) <= page.Failures ? page.FailStatus : 200;
                    response.ContentType = page.Type;
                    // Delay and body apply only to successful answers; failing ones close at once
                    // with an empty body.
                    if (response.StatusCode == 200)
                    {
                        Thread.Sleep(page.Delay);
                        response.OutputStream.Write(page.Body, 0, page.Body.Length);
                    }
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
