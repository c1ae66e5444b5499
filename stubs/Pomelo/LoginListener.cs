// Stand-in for the account service's sign-in pages: an HTTP listener on 127.0.0.1 only, started by a run or test, which then
// points ProjectSetting.LoginUrl at Url. A GET of Url + "/" + page with the arguments in the query is answered by the server
// stand-in (GameServer.HttpRequest) with its XML; an unknown page gets 404.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Pomelo.DotNetClient
{
    public sealed class LoginListener : Loopback.LoopbackHttpListener
    {
        const string PathBase = "/passport/common";

        public LoginListener() : base(PathBase) { }

        protected override void Answer(HttpListenerContext ctx)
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
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            Send(ctx, Encoding.UTF8.GetBytes(xml));
        }
    }
}
