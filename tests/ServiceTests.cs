/*
 * Tests ClientRoutingHelper and the MyEvmeVia SOAP proxy against a local EvmeViaServer that the
 * Server fixture starts once for the class. Each routing case runs GetServiceUrl in a fresh
 * AppDomain whose config file holds, or omits, the routing URL, and checks the returned flag and
 * URL.
 */
using System;
using System.IO;
using ALRITRA.Proxies.MyEvmeVia;
using ClientRoutingProxy;
using Stubs;
using Xunit;

namespace Tests
{
    public class ServiceTests : IClassFixture<ServiceTests.Server>
    {
        /// <summary>
        /// Not the port of MainWindowTests, whose server may run at the same time.
        /// </summary>
        private const string Prefix = "http://localhost:58031/";
        /// <summary>
        /// The reserved .invalid name never resolves; getting it back shows the helper fell back to
        /// the default it was given.
        /// </summary>
        private const string DefaultUrl = "http://default.invalid/MyEvmeVia.asmx";

        /// <summary>
        /// xUnit creates it before the class's first test and disposes it after the last.
        /// </summary>
        public class Server : IDisposable
        {
            private readonly EvmeViaServer mServer = new EvmeViaServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.xml"), Prefix);
            public Server() { mServer.Start(); }
            public void Dispose() { mServer.Dispose(); }
        }

        /// <summary>
        /// The rows show true with the given default when there is no routing URL, nothing listens
        /// or the user has another service code, true with the routed address for pilot, and false
        /// with an empty URL for every refusal.
        /// </summary>
        [Theory]
        [InlineData(null, "pilot", "secret", true, DefaultUrl)]                               // no routing URL
        [InlineData(Prefix + "ClientRouting.asmx", "pilot", "secret", true, Prefix + "MyEvmeVia.asmx")] // Success, Default
        [InlineData(Prefix + "ClientRouting.asmx", "ops", "ops1", true, DefaultUrl)]          // Success, other service code
        [InlineData(Prefix + "ClientRouting.asmx", "pilot", "wrong", false, "")]              // bad credentials
        [InlineData(Prefix + "ClientRouting.asmx", "", "secret", false, "")]                  // bad parameter
        [InlineData(Prefix + "ClientRouting.asmx", "old", "old1", false, "")]                 // agent blocked for the user
        [InlineData("http://localhost:58039/ClientRouting.asmx", "pilot", "secret", true, DefaultUrl)] // nothing listening
        public void GetServiceUrlFollowsTheRoutingAnswer(string routingUrl, string user, string password, bool expected, string expectedUrl)
        {
            // ClientRoutingHelper reads appSettings "clientRoutingServerURL" of the program's config file,
            // so each case runs in its own AppDomain over a config file of its own.
            string configFile = Path.GetTempFileName();
            // A null routingUrl leaves the key out altogether.
            File.WriteAllText(configFile, "<configuration><appSettings>" + (routingUrl == null ? "" : "<add key=\"clientRoutingServerURL\" value=\"" + routingUrl + "\" />") + "</appSettings></configuration>");
            // appSettings are read once per AppDomain and then cached, so only a new domain sees a
            // different file.
            AppDomain domain = AppDomain.CreateDomain("routing", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
            try
            {
                // Routing is a MarshalByRefObject, so GetServiceUrl runs in the new domain.
                Routing routing = (Routing)domain.CreateInstanceAndUnwrap(typeof(Routing).Assembly.FullName, typeof(Routing).FullName);
                string url;
                Assert.Equal(expected, routing.GetServiceUrl(user, password, DefaultUrl, out url));
                Assert.Equal(expectedUrl, url);
            }
            finally
            {
                // The domain configured from the file goes before the file does.
                AppDomain.Unload(domain);
                File.Delete(configFile);
            }
        }

        public class Routing : MarshalByRefObject
        {
            public bool GetServiceUrl(string user, string password, string defaultUrl, out string url)
            {
                return ClientRoutingHelper.GetServiceUrl(user, password, defaultUrl, out url);
            }
        }

        [Fact]
        public void MyEvmeViaClientGetsAddressBookAndCannedMessages()
        {
            MyEvmeVia client = new MyEvmeVia { Url = Prefix + "MyEvmeVia.asmx" };
            AddressBookResponse book = client.GetAddressBookForInstallation("pilot", "secret", "300234010753370");
            // 0 marks success, against the -4 a wrong password gets below.
            Assert.Equal(0, book.Code.Value);
            Assert.Equal(2, book.AddressBook.Contacts.Length);
            ContactInfo hangar = book.AddressBook.Contacts[1];
            Assert.Equal(new[] { "Hangar", "+6421555011", "hangar@example.org", "Hamilton" }, new[] { hangar.Name, hangar.PhoneNumber, hangar.Email, hangar.Location });

            CannedMessageResponse messages = client.GetCannedMessagesForUser("pilot", "secret");
            Assert.Equal(2, messages.CannedMessages.Length);
            Assert.Equal(2, messages.CannedMessages[1].Id);
            Assert.Equal("Late", messages.CannedMessages[1].Title);
            Assert.Equal("Running late", messages.CannedMessages[1].Message);

            CannedMessageResponse refused = client.GetCannedMessagesForUser("pilot", "wrong");
            Assert.False(refused.Code.Succeeded);
            Assert.Equal(-4, refused.Code.Value);
        }
    }
}
