// Stand-in for the message gateway that JPushSend.SendMsg calls at http://{CommonTool.tool}/rc/sendsysmsg
// (and for any form POST target of tool.GetPostJson): the real gateway is a server that can't be had
// here. It listens on 127.0.0.1, records every request and answers 200 with a fixed body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace MessageGateway
{
    /// <summary>
    /// One request as the gateway received it.
    /// </summary>
    public class GatewayRequest
    {
        public string Method { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// The raw query string, as sent, without the leading '?'.
        /// </summary>
        public string Query { get; set; }
        public string ContentType { get; set; }
        public string Body { get; set; }
    }

    /// <summary>
    /// An HTTP listener on 127.0.0.1:port that keeps every request and answers each with 200 and Answer.
    /// </summary>
    public class GatewayStandIn : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<GatewayRequest> requests = new List<GatewayRequest>();

        public string Answer { get; set; } = "ok";

        public GatewayStandIn(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The requests received so far, oldest first.
        /// </summary>
        public List<GatewayRequest> Requests
        {
            get { lock (requests) return new List<GatewayRequest>(requests); }
        }

        public void Clear()
        {
            lock (requests) requests.Clear();
        }

        void Serve()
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
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string rawUrl = context.Request.RawUrl;
                int q = rawUrl.IndexOf('?');
                lock (requests)
                {
                    requests.Add(new GatewayRequest
                    {
                        Method = context.Request.HttpMethod,
                        Path = q < 0 ? rawUrl : rawUrl.Substring(0, q),
                        Query = q < 0 ? "" : rawUrl.Substring(q + 1),
                        ContentType = context.Request.ContentType,
                        Body = body
                    });
                }
                byte[] answer = Encoding.UTF8.GetBytes(Answer);
                context.Response.StatusCode = 200;
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
