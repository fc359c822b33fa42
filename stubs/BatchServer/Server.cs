// Batch server stand-in: an HttpListener on 127.0.0.1 that answers DbApi's calls from the data it
// keeps in memory. Paths: /batchv3.asmx (SOAP BatchV3), /v2/... (REST V2), /site/... (the store
// setup, connect and settings pages that DbApi opens in its browser).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BatchServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly object sync = new object();
        internal ServerData Data;

        /// <summary>The server's address, e.g. http://127.0.0.1:8765/ .</summary>
        public string Url { get; private set; }

        /// <summary>Where each call is logged, one line a call.</summary>
        public TextWriter Log = TextWriter.Null;

        /// <summary>Serves the data file on 127.0.0.1 at the port given, or at a free port for 0.</summary>
        public Server(string dataFile, int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            Load(dataFile);
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "BatchServer" };
            thread.Start();
        }

        /// <summary>Replaces everything the server keeps with the data file's stores and orders.</summary>
        public void Load(string dataFile)
        {
            lock (sync)
                Data = ServerData.Load(dataFile, Url + "site/");
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Loop()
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
                    return; // closed
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = request.Url.AbsolutePath;
            Reply reply;
            try
            {
                lock (sync)
                {
                    if (path.Equals("/batchv3.asmx", StringComparison.OrdinalIgnoreCase))
                        reply = new SoapApi(Data).Handle(body);
                    else if (path.StartsWith("/v2/", StringComparison.OrdinalIgnoreCase))
                        reply = new RestApi(Data).Handle(request.HttpMethod, path.Substring(4), request.QueryString, request.Headers["Authorization"], body);
                    else if (path.StartsWith("/site/", StringComparison.OrdinalIgnoreCase))
                        reply = new SitePages(Data).Handle(path.Substring(6), request.QueryString);
                    else
                        reply = new Reply(404, "text/plain", "not found");
                }
            }
            catch (Exception e)
            {
                reply = new Reply(500, "text/plain", e.ToString());
            }
            lock (Log)
                Log.WriteLine("{0} {1} -> {2} {3}", request.HttpMethod, request.Url.PathAndQuery, reply.Status, reply.Summary);
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
        }
    }

    /// <summary>An answer: status, content type, body, and what the log line says about it.</summary>
    internal class Reply
    {
        public int Status;
        public string ContentType, Body, Summary;

        public Reply(int status, string contentType, string body, string summary = "")
        {
            Status = status;
            ContentType = contentType;
            Body = body;
            Summary = summary;
        }
    }
}
