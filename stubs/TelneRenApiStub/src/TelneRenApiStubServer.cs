// Stand-in for the TelneRen API service: its transport. SOAP 1.1 posts to /TelneRenAPI.asmx and
// form posts to /TelneRenAPI.asmx/{method}, on 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace TelneRenApiStub
{
    public class TelneRenApiStubServer
    {
        private static readonly XNamespace soapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace serviceNamespace = "http://tempuri.org/";
        private const string servicePath = "/TelneRenAPI.asmx";

        private readonly TelneRenApiStubService service;
        private readonly HttpListener listener = new HttpListener();

        public string url { get; private set; }

        public TelneRenApiStubServer(TelneRenApiStubService stubService, int port)
        {
            service = stubService;
            url = $"http://127.0.0.1:{port}{servicePath}";
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public void start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => answer(context));
                    }
                    catch (Exception)
                    {
                        // the listener was stopped
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void stop()
        {
            listener.Close();
        }

        private void answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            try
            {
                string reply;
                if (context.Request.HttpMethod != "POST" || !path.StartsWith(servicePath, StringComparison.OrdinalIgnoreCase))
                {
                    // Any non-POST request gets 404 here, including GET with ?WSDL. An .asmx
                    // service answers such a GET with a help page or WSDL.
                    context.Response.StatusCode = 404;
                }
                else if (path.Length == servicePath.Length)
                {
                    // The method is taken from the first element of the SOAP body, and the
                    // SOAPAction header is never read. An ASP.NET .asmx service instead routes
                    // SOAP 1.1 calls by SOAPAction by default.
                    var call = XDocument.Load(context.Request.InputStream).Descendants(soapNamespace + "Body").First().Elements().First();
                    var method = call.Name.LocalName;
                    reply = invoke(method, name => call.Elements().FirstOrDefault(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase))?.Value);
                    send(context, new XElement(soapNamespace + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soapNamespace),
                        new XElement(soapNamespace + "Body", new XElement(serviceNamespace + (method + "Response"), new XElement(serviceNamespace + (method + "Result"), reply)))));
                }
                else
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var fields = HttpUtility.ParseQueryString(body);
                    reply = invoke(path.Substring(servicePath.Length + 1), name => fields[name]);
                    send(context, new XElement(serviceNamespace + "string", reply));
                }
            }
            catch (Exception ex)
            {
                // A failed call gets status 500 with an empty body, where an .asmx service sends a
                // SOAP fault.
                context.Response.StatusCode = 500;
                Console.WriteLine("{0}: {1}", path, ex.Message);
            }
            context.Response.Close();
        }

        private string invoke(string method, Func<string, string> argument)
        {
            lock (service)
            {
                switch (method)
                {
                    case "getSecurityToken":
                        return service.getSecurityToken(argument("userId"), argument("password"), argument("instanceId"), argument("outputFormat"));
                    case "executeAPICall":
                        return service.executeAPICall(argument("securityToken"), argument("functionName"), argument("practiceId"), argument("outputFormat"), argument("parameters"));
                    case "keepTokenAlive":
                        return service.keepTokenAlive(argument("securityToken"), argument("userId"), argument("password"), argument("outputFormat"));
                    case "invalidateToken":
                        return service.invalidateToken(argument("securityToken"), argument("userId"), argument("password"), argument("outputFormat"));
                }
            }
            throw new NotSupportedException($"unknown method {method}");
        }

        private static void send(HttpListenerContext context, XElement reply)
        {
            var bytes = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
