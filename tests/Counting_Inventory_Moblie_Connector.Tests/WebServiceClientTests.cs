/*
 * Checks both SOAP clients end to end against an HttpListener on a free loopback port. Their
 * address settings are pointed at the listener, and each call runs while a background task answers
 * exactly one request. The test then compares the returned result, the SOAPAction header and the
 * request body.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Counting_Inventory_Moblie_Connector.com.quaravex.www;
using Counting_Inventory_Moblie_Connector.LicenseService;
using Counting_Inventory_Moblie_Connector.Properties;
using Xunit;

namespace Counting_Inventory_Moblie_Connector.Tests
{
    /// <summary>
    /// The two SOAP clients as the program uses them, with their address settings pointed at a
    /// listener on this machine.
    /// </summary>
    public class WebServiceClientTests
    {
        /// <summary>
        /// Blocks until one request arrives, records its SOAPAction header and body, and replies
        /// with a SOAP 1.1 envelope. For method Foo and result 42, the body holds FooResponse
        /// wrapping FooResult with 42 inside.
        /// </summary>
        static string Answer(HttpListener listener, string method, string result, out string soapAction)
        {
            HttpListenerContext context = listener.GetContext();
            soapAction = context.Request.Headers["SOAPAction"];
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string reply = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + method + "Response xmlns=\"http://tempuri.org/\"><" + method + "Result>" + result + "</" + method + "Result></" + method + "Response></soap:Body></soap:Envelope>";
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            // Closing the response completes it, so the waiting client call can return.
            context.Response.Close();
            return body;
        }

        [Fact]
        public async Task ClientsSendTheirActionAndArgumentsAndReturnTheReply()
        {
            // Binding to port 0 lets the system choose a free port. The probe is then stopped so
            // that HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string address = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            try
            {
                // These settings keys hold each client's service address, so setting them sends
                // the calls to the local listener.
                Settings.Default["Counting_Inventory_Moblie_Connector_com_quaravex_www_DataConnecter"] = address + "DataConnecter.asmx";
                Settings.Default["Counting_Inventory_Moblie_Connector_LicenseService_InventoryService"] = address + "InventoryService.asmx";

                string action = null, body = null;
                // The server task starts before the client call because that call blocks until
                // Answer sends its reply.
                Task server = Task.Run(() => body = Answer(listener, "ItemGetRequestWindows", "{\"Name2\":\"Bolt\"}", out action));
                string request = new DataConnecter().ItemGetRequestWindows("client-7", "Windows", "");
                await server;
                Assert.Equal("{\"Name2\":\"Bolt\"}", request);
                // The SOAPAction header is quoted and consists of the service namespace followed
                // by the method name.
                Assert.Equal("\"http://tempuri.org/ItemGetRequestWindows\"", action);
                Assert.Contains("<ClientId>client-7</ClientId>", body);
                Assert.Contains("<RequestType>Windows</RequestType>", body);

                // The same listener serves the second client's single request.
                server = Task.Run(() => body = Answer(listener, "GetTraySessionStateinv", "42", out action));
                string session = new InventoryService().GetTraySessionStateinv("user@example.com");
                await server;
                Assert.Equal("42", session);
                Assert.Equal("\"http://tempuri.org/GetTraySessionStateinv\"", action);
                Assert.Contains("<EmailId>user@example.com</EmailId>", body);
            }
            finally
            {
                // Stopping the listener in finally frees the port even if an assertion fails.
                listener.Stop();
            }
        }
    }
}
