// Stand-in for the licence server (the WebKeygen SOAP service that LorlaLio's WKG_DBAccess client
// calls), which can't be had here. It answers the client's SOAP calls over HTTP on this machine and
// always refuses: no computer holds a licence, so SLIMS_GetLicenseStatus answers -3 (this CPU id is
// not on the server), SLIMS_GetLastErrorMessage says why, and every other call gets a SOAP fault.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace LicenceServer
{
    public class LicenceServer : IDisposable
    {
        public const string Refusal = "No license is registered for this computer.";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        readonly HttpListener m_listener = new HttpListener();

        /// <summary>Starts answering at prefix, e.g. "http://localhost:8731/".</summary>
        public LicenceServer(string prefix)
        {
            m_listener.Prefixes.Add(prefix);
            m_listener.Start();
            m_listener.BeginGetContext(OnRequest, null);
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = m_listener.EndGetContext(ar);
                m_listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            string body = null;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNode call = request.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
                if (call.LocalName == "SLIMS_GetLicenseStatus")
                    body = Result(call, "-3");
                else if (call.LocalName == "SLIMS_GetLastErrorMessage")
                    body = Result(call, Refusal);
            }
            catch (Exception)
            {
            }
            // Any other call, or a request that is no SOAP call, is refused with a fault.
            context.Response.StatusCode = (body == null) ? 500 : 200;
            if (body == null)
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Refusal + "</faultstring></soap:Fault>";
            context.Response.ContentType = "text/xml; charset=utf-8";
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Result(XmlNode call, string value)
        {
            string name = call.LocalName;
            return "<" + name + "Response xmlns=\"" + call.NamespaceURI + "\"><" + name + "Result>" + SecurityElement.Escape(value) + "</" + name + "Result></" + name + "Response>";
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        static void Main(string[] args)
        {
            using (new LicenceServer(args.Length > 0 ? args[0] : "http://localhost:8731/"))
            {
                Console.WriteLine("Licence server stand-in: refusing every licence. Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
