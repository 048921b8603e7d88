/*
 * Exercises the ALRITRA core framework against real files, environment variables and a loopback
 * socket. It covers Config lookup and typed getters, application identity and folders, reloading a
 * changed file, StringSectionCrypto with the AES256 and DPAPI providers, EmailSender's recipient
 * filter and dead-letter writing. CoreEnv's static constructor creates a temp config folder, sets
 * the folder variables and writes the key file before anything else. It runs first because
 * ConfigTests' static fields call CoreEnv.WriteConfig when the class is first used. Settings.xml
 * and Override.xml are written once and shared; the other files belong to one test each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Principal;
using System.Text;
using System.Threading;
using ALRITRA.Frameworks.Core;
using ALRITRA.Frameworks.Core.Configuration;
using ALRITRA.Frameworks.Core.Cryptography;
using ALRITRA.Frameworks.Core.Domain;
using ALRITRA.Frameworks.Core.Email;
using ALRITRA.Frameworks.Core.Persistence;
using ALRITRA.Frameworks.Core.Serialization;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One temp config folder per test process (mixed case, as on Windows), named by EVMEVIA_CONFIG_DIRS
    /// together with the test output folder (which holds Tests.config with appName), and a temp data folder.
    /// Every file name is used once per process, as Config caches each loaded file by path.
    /// </summary>
    static class CoreEnv
    {
        /// <summary>
        /// A random 8-hex-digit suffix keeps concurrent test processes from sharing a folder. The
        /// Data folder is not created here.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "CoreTests-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public static readonly string ConfigDir = Path.Combine(Root, "Config");
        public static readonly string DataDir = Path.Combine(Root, "Data");

        static CoreEnv()
        {
            Directory.CreateDirectory(ConfigDir);
            // These are set before any Config call. The folder list is separated by ';' and puts
            // the temp folder first.
            Environment.SetEnvironmentVariable("EVMEVIA_CONFIG_DIRS", ConfigDir + ";" + AppHelper.AppDirectory);
            Environment.SetEnvironmentVariable("EVMEVIA_DATA_DIR", DataDir);
            // The key names end with the current Windows account name. The tests expect plain
            // AES256 to use the 32-character aes256CryptoKey, and expect AES256;shortKey to be
            // refused because its key is only 10 characters.
            WriteConfig("Cryptography.xml",
                "aes256CryptoKey-" + WindowsIdentity.GetCurrent().Name, "0123456789abcdef0123456789ABCDEF",
                "shortKey-" + WindowsIdentity.GetCurrent().Name, "0123456789");
        }

        /// <summary>
        /// Takes alternating keys and values. Only values are XML-escaped, so a value like x&lt;y
        /// is written as x&amp;lt;y, and an odd count throws IndexOutOfRangeException on the last
        /// key. An existing file is overwritten and its full path returned.
        /// </summary>
        public static string WriteConfig(string fileName, params string[] keyValues)
        {
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n");
            for (int i = 0; i < keyValues.Length; i += 2)
                sb.AppendFormat("    <add key=\"{0}\" value=\"{1}\" />\n", keyValues[i], SecurityElement.Escape(keyValues[i + 1]));
            sb.Append("  </appSettings>\n</configuration>\n");
            var path = Path.Combine(ConfigDir, fileName);
            File.WriteAllText(path, sb.ToString());
            return path;
        }
    }

    /// <summary>
    /// The definition class only names the collection. xUnit runs classes marked with
    /// [Collection("CoreEnv")] one at a time rather than in parallel with each other.
    /// </summary>
    [CollectionDefinition("CoreEnv")]
    public class CoreEnvCollection { }

    [Collection("CoreEnv")]
    public class ConfigTests
    {
        /// <summary>
        /// Written once when the class is first used, with entries serving several tests. It holds
        /// bad values for the fallback checks, server..server4 with server3 absent for the sequence
        /// check, appName for the identity test, and shared, which Override.xml replaces.
        /// </summary>
        static readonly string sSettingsPath = CoreEnv.WriteConfig("Settings.xml",
            "count", "42", "ratio", "1.5", "flag", "true", "level", "Warning", "ip", "127.0.0.1:8080", "dns", "mail.example:2525",
            "server", "a", "server1", "b", "server2", "c", "server4", "e", "badInt", "4x2", "badIp", "1.2.3.4:99999",
            "badEnum", "Loud", "empty", "", "appName", "Svc-{0}", "shared", "settings");
        static readonly string sOverridePath = CoreEnv.WriteConfig("Override.xml", "shared", "override");

        enum Level { Info, Warning }

        [Fact]
        public void TypedSettingsAreReadFromConfigFilesInTheConfigFolders()
        {
            // Files are listed in priority order, Override.xml first.
            var config = Config.Get("Override.xml", "Settings.xml");

            // Demand getters return the parsed value directly, while Get getters take a fallback.
            Assert.Equal(42, config.DemandInt("count"));
            Assert.Equal(1.5, config.GetDouble("ratio", 0.0));
            Assert.True(config.DemandBool("flag"));
            Assert.Equal(Level.Warning, config.GetEnum("level", Level.Info));
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 8080), config.GetIPEndPoint("ip", new IPEndPoint(IPAddress.Any, 1)));
            var dns = config.DemandDnsEndPoint("dns");
            Assert.Equal("mail.example", dns.Host);
            Assert.Equal(2525, dns.Port);
            // a sequence ends at its first gap; the earlier file overrides the later one
            Assert.Equal(new[] { "a", "b", "c" }, config.GetStringSequence("server{0}"));
            Assert.Equal("override", config.GetString("shared"));
            // The path resolves to the temp folder, the first configured folder.
            Assert.Equal(sSettingsPath, ConfigHelper.GetFilePath("Settings.xml"));
        }

        [Fact]
        public void BadOrMissingSettingsGiveDefaultsAndDemandThrows()
        {
            var config = Config.Get("Settings.xml");

            Assert.Equal(7, config.GetInt("badInt", 7));
            // Without a fallback, an unparseable integer gives null instead of throwing.
            Assert.Null(config.GetInt("badInt"));
            Assert.Equal(7, config.GetInt("missing", 7));
            // An empty value counts as missing, so the fallback is returned.
            Assert.Equal("dflt", config.GetString("empty", "dflt"));
            Assert.Equal(Level.Info, config.GetEnum("badEnum", Level.Info));
            var defaultIp = new IPEndPoint(IPAddress.Loopback, 1);
            // Port 99999 exceeds 65535, so parsing fails and the fallback instance itself comes
            // back, which Assert.Same checks.
            Assert.Same(defaultIp, config.GetIPEndPoint("badIp", defaultIp));
            var dns = config.GetDnsEndPoint("missing", new DnsEndPoint("host", 5));
            Assert.Equal("host:5", dns.Host + ":" + dns.Port);

            // Each Demand getter here throws ApplicationException for a missing, empty or
            // unparseable value, and a sequence with no first item counts as missing. Only a
            // missing file gives FileNotFoundException.
            Assert.Throws<ApplicationException>(() => config.DemandString("missing"));
            Assert.Throws<ApplicationException>(() => config.DemandString("empty"));
            Assert.Throws<ApplicationException>(() => config.DemandInt("badInt"));
            Assert.Throws<ApplicationException>(() => config.DemandStringSequence("nothing{0}"));
            Assert.Throws<FileNotFoundException>(() => Config.Get("Missing.xml"));
        }

        [Fact]
        public void AppIdentityAndFoldersComeFromTheAppConfigAndEnvironment()
        {
            // With no config given, the name comes from Tests.config in the test output folder.
            Assert.Equal("Tests", AppHelper.GetAppName(true));
            // "{0}" in the name is the application folder's name
            Assert.Equal("Svc-" + new DirectoryInfo(AppHelper.AppDirectory).Name, AppHelper.GetAppName(Config.Get("Settings.xml"), true));
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), AppHelper.AppDirectory);
            // The data folder is EVMEVIA_DATA_DIR with the app name appended.
            Assert.Equal(Path.Combine(CoreEnv.DataDir, "Tests"), ConfigHelper.DataDirectory);
            Assert.Throws<FileNotFoundException>(() => ConfigHelper.DemandFilePath("Missing.xml"));
        }

        [Fact]
        public void ConfigIsReloadedWhenItsFileChanges()
        {
            // Reload.xml is written only by this test, so the first Get loads and caches the value
            // 1.
            var path = CoreEnv.WriteConfig("Reload.xml", "value", "1");
            Assert.Equal("1", Config.Get("Reload.xml").GetString("value"));

            CoreEnv.WriteConfig("Reload.xml", "value", "2");
            // Change detection is not immediate, so Get is polled every 200 ms for up to 20
            // seconds before the final assert.
            var until = DateTime.UtcNow.AddSeconds(20);
            while (Config.Get("Reload.xml").GetString("value") != "2" && DateTime.UtcNow < until)
                Thread.Sleep(200);
            Assert.Equal("2", Config.Get("Reload.xml").GetString("value"));
        }

        [Fact]
        public void EncryptedSectionsRoundTripWithEachProvider()
        {
            var crypto = new StringSectionCrypto();
            var user = WindowsIdentity.GetCurrent().Name;

            // AES256 with the key from Cryptography.xml, read back through a config file
            var aes = crypto.EncryptSections("pw=" + StringSectionCrypto.CreateEncryptSection("s3c]ret", "AES256") + ";");
            // EncryptSections turns each ENCRYPT section into a DECRYPT section of the same
            // provider and keeps the text around it. The ] inside the secret must not end the
            // section early.
            Assert.StartsWith("pw=[[DECRYPT:AES256]", aes);
            CoreEnv.WriteConfig("Secret.xml", "pw", aes);
            // GetString decrypts the section on read and returns the surrounding text unchanged.
            Assert.Equal("pw=s3c]ret;", Config.Get("Secret.xml").GetString("pw"));
            // a value ending in a backslash, such as a folder
            var folder = StringSectionCrypto.CreateEncryptSection(@"C:\dir\", "AES256");
            var cipher = crypto.EncryptSections(folder + " tail");
            Assert.StartsWith("[[DECRYPT:AES256]", cipher);
            // Plain decryption drops the section markers, while passing true restores the original
            // ENCRYPT section instead.
            Assert.Equal(@"C:\dir\ tail", crypto.DecryptSections(cipher));
            Assert.Equal(folder + " tail", crypto.DecryptSections(cipher, true));

            // DPAPI is tested both without an account and with the current account's name.
            foreach (var args in new[] { "DPAPI", "DPAPI;" + user })
            {
                var dpapi = crypto.EncryptSections("[[ENCRYPT:" + args + "]clear]");
                Assert.StartsWith("[[DECRYPT:" + args + "]", dpapi);
                Assert.Equal("clear", crypto.DecryptSections(dpapi));
                Assert.Equal("[[ENCRYPT:" + args + "]clear]", crypto.DecryptSections(dpapi, true));
            }
        }

        [Fact]
        public void CryptoRefusesUnknownProvidersBadKeysAndOtherUsers()
        {
            var crypto = new StringSectionCrypto();

            // DPAPI for another account leaves the section to be encrypted later by that account
            Assert.Equal("[[ENCRYPT:DPAPI;nobody-else]x]", crypto.EncryptSections("[[ENCRYPT:DPAPI;nobody-else]x]"));
            // An unknown provider and a key too short for AES-256 throw ArgumentException. A key
            // name absent from Cryptography.xml throws ApplicationException instead.
            Assert.Throws<ArgumentException>(() => crypto.EncryptSections("[[ENCRYPT:ROT13]x]"));
            Assert.Throws<ArgumentException>(() => crypto.EncryptSections("[[ENCRYPT:AES256;shortKey]x]"));
            Assert.Throws<ApplicationException>(() => crypto.EncryptSections("[[ENCRYPT:AES256;noSuchKey]x]"));
        }

        [Fact]
        public void EmailIsSentOnlyToPermittedRecipients()
        {
            // Port 0 lets the system choose a free port, which is then written into
            // EmailSender.xml.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Recipients are allowed by exact address, given here in display-name form, or by
            // domain.
            CoreEnv.WriteConfig("EmailSender.xml",
                "emailSenderHost", "127.0.0.1", "emailSenderPort", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(),
                "emailSenderTimeoutSeconds", "10", "emailSenderUserName", "mailer", "emailSenderPassword", "pw",
                "emailSenderPermittedRecipients", "Support <support@mail.example>",
                "emailSenderPermittedRecipientDomains", "ok.example");
            var received = new List<string>();
            // The server thread accepts a single connection and records every line of it.
            var server = new Thread(() => ReceiveOneMail(listener, received));
            server.Start();

            // no permitted recipient: nothing is sent, so the listener's first mail is the second one
            EmailSender.SendSync("app@mail.example", new[] { "boss@evil.example" }, "Nope", "hidden");
            EmailSender.SendSync("app@mail.example", new[] { "support@mail.example", "x@evil.example", "y@ok.example" }, "Hello", "Body text");
            // Join gives up after 15 seconds instead of hanging if no mail arrives; the listener
            // is stopped afterwards.
            Assert.True(server.Join(15000));
            listener.Stop();

            // Only the permitted recipients reach RCPT TO, in the order given.
            Assert.Equal(new[] { "RCPT TO:<support@mail.example>", "RCPT TO:<y@ok.example>" }, received.Where(l => l.StartsWith("RCPT")));
            Assert.Contains(received, l => l.StartsWith("Subject: Hello"));
            Assert.Contains("Body text", received);
        }

        /// <summary>The server side of one SMTP session; every line the client sends is kept.</summary>
        static void ReceiveOneMail(TcpListener listener, List<string> received)
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                // An SMTP server speaks first, so the greeting is sent before anything is read.
                writer.WriteLine("220 localhost");
                bool inData = false;
                // The loop ends when the client closes the stream or after QUIT is answered.
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    received.Add(line);
                    // The inData test comes first so body lines are never taken as commands, and a
                    // lone dot ends the body. The EHLO reply lists no extensions, and every other
                    // command gets 250 ok.
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 queued"); }
                    }
                    else if (line.StartsWith("EHLO")) writer.WriteLine("250 localhost");
                    else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go ahead"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
            }
        }

        [Fact]
        public void DeadLetterIsWrittenToTheDataFolder()
        {
            var item = new MtSmsMessage("Are you OK?", new PhoneNumber("+64 21 555 1234"), "m1");

            var path = DeadLetterHelper.WriteObjectToFile(item);

            // The file lands in EVMEVIA_DATA_DIR plus the app name, in a DeadLetters subfolder.
            Assert.Equal(Path.Combine(CoreEnv.DataDir, "Tests", "DeadLetters"), Path.GetDirectoryName(path));
            // ReadFromFile returns object, so the type is restored by cast. The phone number comes
            // back normalized, with its spaces removed.
            var back = (MtSmsMessage)SimpleTypedSerializerHelper.ReadFromFile(path);
            Assert.Equal("Are you OK?", back.Body);
            Assert.Equal("+64215551234", back.ToNumber.Normalized);
            // An empty string is rejected with ArgumentNullException, not ArgumentException.
            Assert.Throws<ArgumentNullException>(() => DeadLetterHelper.WriteStringToFile(""));
        }
    }
}
