// Stand-in for the account service's sign-in pages: an HTTP listener on 127.0.0.1 only, started by a run or test, which then
// points ProjectSetting.LoginUrl at Url. A GET of Url + "/" + page with the arguments in the query is answered by the server
// stand-in (GameServer.HttpRequest) with its XML; an unknown page gets 404.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Pomelo.DotNetClient
{
    public sealed class LoginListener : IDisposable
    {
        const string PathBase = "/passport/common";
        readonly HttpListener m_listener = new HttpListener();
        public string Url { get; }

        public LoginListener()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string root = "http://127.0.0.1:" + port;
            m_listener.Prefixes.Add(root + "/");
            m_listener.Start();
            Url = root + PathBase;
            new Thread(Serve) { IsBackground = true, Name = "LoginListener" }.Start();
        }

        void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception) { ctx.Response.StatusCode = 500; }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            var args = new Dictionary<string, string>();
            foreach (string key in ctx.Request.QueryString.AllKeys)
                if (key != null) args[key] = ctx.Request.QueryString[key];
            string xml = path.StartsWith(PathBase + "/", StringComparison.Ordinal) ? GameServer.Instance.HttpRequest(path.Substring(PathBase.Length + 1), args) : null;
            if (xml == null)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(xml);
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (Exception) { }
        }
    }
}
