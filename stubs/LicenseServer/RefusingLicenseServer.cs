// Stand-in for the vendor's licence service: a small HTTP listener on this machine that refuses
// every request (403 Forbidden), so that no licence, activation or key is ever granted.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    /// <summary>
    /// Listens on a prefix such as http://127.0.0.1:8731/ and answers every request, whatever its
    /// path, method or body, with 403 Forbidden.
    /// </summary>
    public sealed class RefusingLicenseServer : IDisposable
    {
        public const string DefaultPrefix = "http://127.0.0.1:8731/";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private int requestCount;

        public RefusingLicenseServer(string prefix)
        {
            this.listener.Prefixes.Add(prefix);
            this.listener.Start();
            this.thread = new Thread(this.Serve) { IsBackground = true };
            this.thread.Start();
        }

        /// <summary>Number of requests refused so far.</summary>
        public int RequestCount
        {
            get { return this.requestCount; }
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        reader.ReadToEnd();
                    }

                    Interlocked.Increment(ref this.requestCount);
                    byte[] body = Encoding.UTF8.GetBytes("Licence request refused.");
                    context.Response.StatusCode = 403;
                    context.Response.ContentType = "text/plain";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        public void Dispose()
        {
            this.listener.Close();
        }

        /// <summary>Runs the stand-in until Enter is pressed (or forever without a console); the first argument may give another prefix.</summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            using (new RefusingLicenseServer(prefix))
            {
                Console.WriteLine("Refusing licence service listening on " + prefix);
                if (Console.In.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }
    }
}
