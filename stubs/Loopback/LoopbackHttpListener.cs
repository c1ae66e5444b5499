// Part of the stand-ins for outside servers: an HTTP listener on 127.0.0.1 only, on a free port, started by a run or
// test, which then points the code's setting at Url. Each request is handed to the server stand-in's Answer.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Loopback
{
    public abstract class LoopbackHttpListener : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        public string Url { get; }

        protected LoopbackHttpListener(string pathBase)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string root = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(root + "/");
            m_listener.Start();
            Url = root + pathBase;
            new Thread(Serve) { IsBackground = true, Name = GetType().Name }.Start();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception) { try { ctx.Response.StatusCode = 500; } catch (Exception) { } }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        /// <summary>Answers one request; the response is closed after it.</summary>
        protected abstract void Answer(HttpListenerContext ctx);

        protected static void Send(HttpListenerContext ctx, byte[] body)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (Exception) { }
        }
    }
}
