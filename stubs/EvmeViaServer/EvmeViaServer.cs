// Stand-in for the MyEvmeVia web service (/MyEvmeVia.asmx) and the client routing service
// (/ClientRouting.asmx), which are the maker's servers and not on this machine. SOAP 1.1 over
// HttpListener, (de)serialized by XmlSerializer over the proxies' own types; accounts come from an
// XML data file (accounts.xml beside the program by default). Only the calls the project makes:
// GetConnectionInfo, GetAddressBookForInstallation and GetCannedMessagesForUser; others get a fault.
// Start: mono stubs/EvmeViaServer/bin/Debug/net48/EvmeViaServer.exe [data.xml] [prefix]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

using ALRITRA.Frameworks.Core.Domain;
using ALRITRA.Proxies.MyEvmeVia;
using ALRITRA.Proxies.Nexus;

namespace Stubs
{
    public class EvmeViaServer : IDisposable
    {
        public const string DefaultPrefix = "http://localhost:58021/";
        private const string cSoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly ResponseCode sBlockedUserAgentForUser = new ResponseCode("BLOCKED_USER_AGENT_FOR_USER", -1002);

        private readonly XElement mAccounts;
        private readonly HttpListener mListener = new HttpListener();

        public EvmeViaServer(string dataFile, string prefix)
        {
            mAccounts = XElement.Load(dataFile);
            mListener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.xml");
            string prefix = args.Length > 1 ? args[1] : DefaultPrefix;
            using (EvmeViaServer server = new EvmeViaServer(data, prefix))
            {
                server.Start();
                Console.WriteLine("EvmeViaServer listening on {0} with {1}; Ctrl+C stops it", prefix, data);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            mListener.Close();
        }

        private void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try { context = mListener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception ex) { Write(context.Response, 500, w => WriteFault(w, "soap:Server", ex.Message)); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            Type proxy = path.EndsWith("/ClientRouting.asmx", StringComparison.OrdinalIgnoreCase) ? typeof(ClientRouting)
                : path.EndsWith("/MyEvmeVia.asmx", StringComparison.OrdinalIgnoreCase) ? typeof(MyEvmeVia) : null;
            if (proxy == null)
            {
                Write(context.Response, 404, w => WriteFault(w, "soap:Client", "No service at " + path));
                return;
            }

            XmlDocument envelope = new XmlDocument();
            envelope.Load(context.Request.InputStream);
            XmlNamespaceManager nsm = new XmlNamespaceManager(envelope.NameTable);
            nsm.AddNamespace("soap", cSoapNs);
            XmlElement call = (XmlElement)envelope.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
            MethodInfo method = call == null ? null : proxy.GetMethod(call.LocalName);
            SoapDocumentMethodAttribute soap = method == null ? null : method.GetCustomAttribute<SoapDocumentMethodAttribute>();
            if (soap == null || (method.Name != "GetConnectionInfo" && method.Name != "GetAddressBookForInstallation" && method.Name != "GetCannedMessagesForUser"))
            {
                Write(context.Response, 500, w => WriteFault(w, "soap:Client", "Operation not served: " + (call == null ? "(none)" : call.LocalName)));
                return;
            }

            // The request and response wrappers are mapped as the client's SoapHttpClientProtocol maps them.
            XmlReflectionImporter importer = new XmlReflectionImporter(soap.RequestNamespace);
            XmlReflectionMember[] parameters = method.GetParameters().Select(p => new XmlReflectionMember { MemberName = p.Name, MemberType = p.ParameterType }).ToArray();
            XmlSerializer reader = XmlSerializer.FromMappings(new[] { importer.ImportMembersMapping(method.Name, soap.RequestNamespace, parameters, true) })[0];
            object[] args = (object[])reader.Deserialize(new XmlNodeReader(call));

            object result = method.Name == "GetConnectionInfo" ? (object)GetConnectionInfo((string)args[0], (string)args[1], (string)args[2], context.Request.Url)
                : method.Name == "GetAddressBookForInstallation" ? (object)GetAddressBookForInstallation((string)args[0], (string)args[1], (string)args[2])
                : GetCannedMessagesForUser((string)args[0], (string)args[1]);

            XmlReflectionMember[] results = { new XmlReflectionMember { MemberName = method.Name + "Result", MemberType = method.ReturnType } };
            XmlSerializer writer = XmlSerializer.FromMappings(new[] { importer.ImportMembersMapping(method.Name + "Response", soap.ResponseNamespace, results, true) })[0];
            Write(context.Response, 200, w => writer.Serialize(w, new[] { result }));
        }

        private XElement FindUser(string userName, string password)
        {
            return mAccounts.Elements("User").FirstOrDefault(u => (string)u.Attribute("name") == userName && (string)u.Attribute("password") == password);
        }

        private SingleItemResponseOfConnectionInfo GetConnectionInfo(string userName, string password, string userAgent, Uri requestUrl)
        {
            SingleItemResponseOfConnectionInfo response = new SingleItemResponseOfConnectionInfo();
            XElement user = FindUser(userName, password);
            string blocked = user == null ? null : (string)user.Attribute("blockedUserAgent");
            if (string.IsNullOrEmpty(userName))
            {
                response.Code = CommonResponseCodes.BadParameter;
            }
            else if (user == null)
            {
                response.Code = CommonResponseCodes.BadCredentials;
            }
            else if (!string.IsNullOrEmpty(blocked) && (userAgent ?? string.Empty).StartsWith(blocked, StringComparison.Ordinal))
            {
                response.Code = sBlockedUserAgentForUser;
                response.Details = "User agent blocked for this user: " + userAgent;
            }
            else
            {
                response.Code = CommonResponseCodes.Success;
                response.Item = new ConnectionInfo();
                response.Item.ServiceCode = (ServiceCodes)Enum.Parse(typeof(ServiceCodes), (string)user.Attribute("serviceCode") ?? "Default");
                response.Item.ServiceUrl = new Uri(requestUrl, "MyEvmeVia.asmx").AbsoluteUri;
            }
            return response;
        }

        private AddressBookResponse GetAddressBookForInstallation(string userName, string password, string installationId)
        {
            AddressBookResponse response = new AddressBookResponse();
            XElement user = FindUser(userName, password);
            XElement installation = user == null ? null : user.Elements("Installation").FirstOrDefault(i => (string)i.Attribute("id") == installationId);
            if (user == null)
            {
                response.Code = CommonResponseCodes.BadCredentials;
            }
            else if (installation == null)
            {
                response.Code = CommonResponseCodes.BadParameter;
                response.Details = "Unknown installation: " + installationId;
            }
            else
            {
                response.Code = CommonResponseCodes.Success;
                response.AddressBook = new AddressBook();
                response.AddressBook.Contacts = installation.Elements("Contact").Select(c => new ContactInfo
                {
                    Name = (string)c.Attribute("Name"),
                    PhoneNumber = (string)c.Attribute("PhoneNumber"),
                    Email = (string)c.Attribute("Email"),
                    Location = (string)c.Attribute("Location"),
                }).ToArray();
            }
            return response;
        }

        private CannedMessageResponse GetCannedMessagesForUser(string userName, string password)
        {
            CannedMessageResponse response = new CannedMessageResponse();
            XElement user = FindUser(userName, password);
            if (user == null)
            {
                response.Code = CommonResponseCodes.BadCredentials;
            }
            else
            {
                response.Code = CommonResponseCodes.Success;
                response.CannedMessages = user.Elements("CannedMessage").Select(m => new ALRITRA.Proxies.MyEvmeVia.CannedMessage
                {
                    Id = (int)m.Attribute("Id"),
                    Title = (string)m.Attribute("Title"),
                    Message = (string)m.Attribute("Message"),
                }).ToArray();
            }
            return response;
        }

        private static void Write(HttpListenerResponse response, int status, Action<XmlWriter> body)
        {
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter w = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", cSoapNs);
                w.WriteStartElement("soap", "Body", cSoapNs);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            response.Close();
        }

        private static void WriteFault(XmlWriter w, string code, string text)
        {
            w.WriteStartElement("soap", "Fault", cSoapNs);
            w.WriteElementString("faultcode", code);
            w.WriteElementString("faultstring", text);
            w.WriteElementString("detail", string.Empty);
            w.WriteEndElement();
        }
    }
}
