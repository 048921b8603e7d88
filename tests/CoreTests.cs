/*
 * Exercises the core framework library through in-memory round trips: each test builds inputs,
 * passes them through a helper and its reverse (hash and verify, encrypt and decrypt, write and
 * read), and checks the result and the inputs it must reject. Only the segmented CSV test touches
 * disk, in a fresh temporary folder it deletes afterwards. Two nested helpers stand in for real
 * collaborators: TestPersistence exposes the protected parameter factory of SqlPersistence, and
 * Channel records which of Close and Abort a DisposableProxy calls, in order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using ALRITRA.Frameworks.Core;
using ALRITRA.Frameworks.Core.Authentication;
using ALRITRA.Frameworks.Core.Collections;
using ALRITRA.Frameworks.Core.Cryptography;
using ALRITRA.Frameworks.Core.Domain;
using ALRITRA.Frameworks.Core.Drawing;
using ALRITRA.Frameworks.Core.Extensions;
using ALRITRA.Frameworks.Core.Io;
using ALRITRA.Frameworks.Core.Persistence;
using ALRITRA.Frameworks.Core.Serialization;
using ALRITRA.Frameworks.Core.Validation;
using ALRITRA.Frameworks.Core.Wcf;
using ALRITRA.Frameworks.Core.Xml;
using Xunit;

namespace Tests
{
    [Collection("CoreEnv")]
    public class CoreTests
    {
        [Fact]
        public void PasswordsAreHashedAndChecked()
        {
            var password = PasswordHelper.CreatePassword("Secret-1");
            // Rebuilding from Version and Hash alone mimics loading a stored record, and salt and
            // user id can be null because the V1 hash string alone is enough for validation to
            // succeed.
            var stored = PasswordHelper.CreatePassword(password.Version, ((PasswordV1)password).Hash, null, null);
            Assert.StartsWith("1300000:", ((PasswordV1)password).Hash); // PBKDF2-HMAC-SHA1 iterations

            // Validation is case-sensitive, and a hash of the current version reports no need to
            // update.
            Assert.True(stored.ValidatePassword("Secret-1"));
            Assert.False(stored.ValidatePassword("secret-1"));
            Assert.False(stored.ShouldUpdate);
            // an old V0 hash: MD5 of salt, the fixed text, user id and password
            var v0 = PasswordHelper.CreatePassword(0, "52b685cfdc1d0e7e932a9aca2a5c9090", "NaCl", "u1");
            Assert.True(v0.ValidatePassword("pw"));
            Assert.False(v0.ValidatePassword("pw2"));
            Assert.True(v0.ShouldUpdate);
            // Only versions 0 and 1 are known here, so the factory refuses version 2 with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => PasswordHelper.CreatePassword(2, "h", null, null));
            // The PasswordV1 constructor checks the hash string it is given and throws
            // ArgumentException for this one.
            Assert.Throws<ArgumentException>(() => new PasswordV1("1000:abc"));
            Assert.Equal(12, PasswordHelper.CreateRandomPassword(12).Length);
        }

        [Fact]
        public void SimpleAesPacksAndEncryptsStrings()
        {
            // A 32-byte key is accepted; the 10-byte key below is refused.
            var key = new byte[32];
            var aes = new SimpleAes(key);

            // The strings may be empty or contain ';' and still come back exactly, since packing
            // records each string's length instead of relying on a separator.
            var cipher = aes.EncryptBase64(6, "user", "", "p;w");
            Assert.Equal(new[] { "user", "", "p;w" }, aes.DecryptBase64(cipher));
            // Encrypting the same input twice gives different ciphertext, so each call brings in
            // fresh randomness and ciphertexts cannot be compared for equality.
            Assert.NotEqual(cipher, aes.EncryptBase64(6, "user", "", "p;w"));
            // Read as a width of 1 digit for the length fields, then each string as its length and
            // text: "ab" becomes 2ab and "hello" becomes 5hello.
            Assert.Equal("12ab5hello", StringHelper.Pack("ab", "hello"));
            // Here the second length claims 9 characters but only 5 remain, so Unpack throws
            // rather than returning a short string.
            Assert.Throws<ArgumentException>(() => StringHelper.Unpack("12ab9hello"));
            Assert.Throws<ArgumentException>(() => new SimpleAes(new byte[10]));
            // Decrypting with a different key must fail rather than return text; ThrowsAny accepts
            // any exception type derived from Exception.
            Assert.ThrowsAny<Exception>(() => new SimpleAes(Enumerable.Repeat((byte)1, 32).ToArray()).DecryptBase64(cipher));
        }

        [Fact]
        public void SerializersRoundTripObjects()
        {
            // XmlSerializer cannot handle IDictionary, so the dictionary is wrapped in
            // SerializableDictionary and converted back with ToDictionary.
            var dict = new SerializableDictionary<string, int>(new Dictionary<string, int> { { "a", 1 }, { "b", 2 } });
            var dictBack = XmlSerializerHelper.ReadFromString<SerializableDictionary<string, int>>(XmlSerializerHelper.WriteToString(dict));
            Assert.Equal(2, dictBack.ToDictionary()["b"]);

            var response = new SingleItemResponse<string>(CommonResponseCodes.BadParameter, "no") { Item = "x" };
            // The typed serializer stores the type with the data, so ReadFromString returns object
            // and needs no type argument.
            var typed = (SingleItemResponse<string>)SimpleTypedSerializerHelper.ReadFromString(SimpleTypedSerializerHelper.WriteToString(response));
            Assert.Equal(CommonResponseCodes.BadParameter, typed.Code);
            Assert.Equal("no", typed.Details);
            Assert.Equal("x", typed.Item);
            // a generic type whose argument lives in another assembly (System.dll)
            var uris = (List<Uri>)SimpleTypedSerializerHelper.ReadFromString(SimpleTypedSerializerHelper.WriteToString(new List<Uri> { new Uri("http://h.example/") }));
            Assert.Equal(new Uri("http://h.example/"), uris.Single());
            // A null written out reads back as null.
            Assert.Null(SimpleTypedSerializerHelper.ReadFromString(SimpleTypedSerializerHelper.WriteToString(null)));
#pragma warning disable 618
            var net = (SingleItemResponse<string>)NetDataContractSerializerHelper.ReadFromString(NetDataContractSerializerHelper.WriteToString(response));
#pragma warning restore 618
            Assert.Equal("x", net.Item);
        }

        [Fact]
        public void CsvIsWrittenAndReadBack()
        {
            var builder = new CsvBuilder();
            // One row covers the quoting cases: an embedded comma, embedded quotes, null (read
            // back as an empty field), a leading space that must survive, and a number written
            // through its text form.
            builder.AddRow(new object[] { "a,b", "say \"hi\"", null, " pad", 5 });
            // Rows may have different field counts; the reader returns each row at its own length.
            builder.AddRow(new object[] { "x" });
            using (var reader = new CsvReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(builder.ToString()))))
            {
                var rows = reader.ReadAllRows();
                Assert.Equal(new[] { "a,b", "say \"hi\"", "", " pad", "5" }, rows[0]);
                Assert.Equal(new[] { "x" }, rows[1]);
            }
            // A quoted field still open at the end of the data makes ReadRow throw IOException.
            using (var reader = new CsvReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("a,\"unclosed\n"))))
                Assert.Throws<IOException>(() => reader.ReadRow());
        }

        [Fact]
        public void SegmentedCsvWriterSplitsFilesAtMaxLines()
        {
            // A GUID in the folder name keeps concurrent runs from sharing files.
            var dir = Path.Combine(Path.GetTempPath(), "CoreTests-csv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Worked example: 3 lines per file minus the header "n" leaves 2 data rows each, so
            // rows 1 to 5 fill out_0, out_1 and out_2 in turn.
            using (var writer = new SegmentedCsvWriter(Path.Combine(dir, "out_{0}.csv"), 3, "n"))
            {
                for (int i = 1; i <= 5; i++)
                    writer.WriteRow(i);
            }
            // at most 3 lines a file, counting the header
            Assert.Equal(new[] { "n", "1", "2" }, File.ReadAllLines(Path.Combine(dir, "out_0.csv")));
            Assert.Equal(new[] { "n", "3", "4" }, File.ReadAllLines(Path.Combine(dir, "out_1.csv")));
            Assert.Equal(new[] { "n", "5" }, File.ReadAllLines(Path.Combine(dir, "out_2.csv")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BinaryDataIsReadByBitsAndBytes()
        {
            var reader = new BinaryReader(new MemoryStream(new byte[] { 0x12, 0x34, 0x12, 0x34, 0x00, 0x00 }));
            // ReadUShortB reads the bytes 12 34 big-endian as 0x1234.
            Assert.Equal(0x1234, EndianIoHelper.ReadUShortB(reader));
            // ReadIntL reads the next four bytes 12 34 00 00 little-endian as 0x00003412; the mask
            // keeps the low 16 bits.
            Assert.Equal(0x3412, EndianIoHelper.ReadIntL(reader) & 0xFFFF);

            // bit 0 is the most significant bit of the first byte
            var bits = BitSequence.FromHex("A5F0");
            // "A5F0" is 1010 0101 1111 0000, so the byte starting at bit 4 is 0101 1111 = 0x5F.
            Assert.Equal(0x5F, bits.GetByte(4));
            // StartEndByteRange(1, 1) is inclusive at both ends, giving just byte 1, 0xF0.
            Assert.Equal(0xF0, bits.GetByte(new StartEndByteRange(1, 1)));
            // The first 4 bits, 1010, read as a signed 4-bit value give -6.
            Assert.Equal(-6, bits.GetSByte(new OffsetLengthBitRange(0, 4)));
            Assert.Equal("1010010111110000", bits.ToBinaryString());
            // A byte from bit 9 would need bits 9 to 16, past the 16 bits held, so it throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => bits.GetByte(9));
            Assert.Throws<ArgumentException>(() => BitSequence.FromHex("XY"));

            // FromBinary skips spaces, giving 10111001; the stream then reads 1 as true, 011 as 3
            // and 1001 as text, using all 8 bits.
            var stream = new BitStream(BitSequence.FromBinary("101 1100 1"));
            Assert.True(stream.GetBool());
            Assert.Equal(0x3u, stream.GetUInt(3));
            Assert.Equal("1001", stream.GetBinary(4));
            Assert.False(stream.HasMore());

            // ReverseBits mirrors the low 4 bits: 0001 becomes 1000, which is 8.
            Assert.Equal(0x8UL, CrcHelper.ReverseBits(0x1, 4));
            Assert.Equal(0x1234UL, CrcHelper.FromBigEndian(CrcHelper.ToBigEndianBytes(0x1234), 16));
        }

        [Fact]
        public void ResponsesReportSuccessOfTheirCodes()
        {
            // A response built from an item alone counts as succeeded.
            var ok = new SingleItemResponse<int>(5);
            var failed = new MultiItemResponse<int>(CommonResponseCodes.TimedOut, "late");
            var composite = new CompositeResponse(new Response[] { ok, failed });

            Assert.True(ok.Succeeded);
            Assert.True(new SimpleResponse(CommonResponseCodes.TrivialSuccess).Succeeded);
            Assert.False(failed.Succeeded);
            // A parameterless SimpleResponse does not count as succeeded.
            Assert.False(new SimpleResponse().Succeeded);
            // A composite fails if any child fails, and one with no children succeeds.
            Assert.False(composite.Succeeded);
            Assert.True(new CompositeResponse().Succeeded);
            // CodeEquals compares the numeric value -6, so a different name still matches
            // TIMED_OUT.
            Assert.True(SimpleResponse.CodeEquals(failed, new ResponseCode("OTHER_NAME", -6)));
            // The message is the given text, a newline, then the response's type, success flag,
            // code name and value, and details.
            Assert.Equal("Send failed\nResponse:[MultiItemResponse s=False l=0 c=['TIMED_OUT' (-6)] d='late']",
                new ResponseException("Send failed", failed).Message);
        }

        [Fact]
        public void SmsMessagesAndPhoneNumbersAreValidated()
        {
            var number = new PhoneNumber("+1 (555) 123-4567");
            // Normalized keeps the leading plus and the digits only, dropping spaces, parentheses,
            // hyphens and, below, dots.
            Assert.Equal("+15551234567", number.Normalized);
            Assert.Equal(number, PhoneNumber.TryCreate("+1.555.123.4567"));
            // TryCreate returns null for numbers it refuses, while the constructor throws
            // ArgumentException.
            Assert.Null(PhoneNumber.TryCreate("555 1234"));
            Assert.Null(PhoneNumber.TryCreate("+123456"));
            Assert.Throws<ArgumentException>(() => new PhoneNumber("call me"));
            // a long run of digits that then fails the pattern is refused at once
            var longRun = System.Threading.Tasks.Task.Run(() => PhoneNumber.TryCreate("+1" + new string('5', 40) + "x"));
            Assert.True(longRun.Wait(5000));
            Assert.Null(longRun.Result);
            // as an SQL parameter the number is passed as written
            Assert.Equal("+1 (555) 123-4567", TestPersistence.Parameter(number).Value);

            Assert.True(ValidationHelper.Validate(new MtSmsMessage("hi", number)).IsValid);
            // GetErrors names each invalid member; an empty message lacks both Body and ToNumber.
            Assert.Equal(new[] { "Body", "ToNumber" }, ValidationHelper.Validate(new MtSmsMessage()).GetErrors());
            var list = new SmsMessage[] { new MoSmsMessage("x", number), null, new MoSmsMessage("y", null) };
            // With the prefix "msgs", a null element is reported by index alone and an invalid one
            // by index and member.
            Assert.Equal(new[] { "msgs[1]", "msgs[2] FromNumber" }, ValidationHelper.Validate(list, "msgs", false).GetErrors());
            // ThrowIfInvalid puts the given name into ParamName.
            var ex = Assert.Throws<ArgumentInvalidException>(() => ArgumentInvalidException.ThrowIfInvalid(new MtSmsMessage(), "sms"));
            Assert.Equal("sms", ex.ParamName);
            Assert.Throws<ValidationException>(() => ValidationException.ThrowIfInvalid(list, false));

            Assert.Equal("Distress", KnownEvents.GetFriendlyName(KnownEvents.Distress));
            // An event code with no friendly name maps to "Unknown".
            Assert.Equal("Unknown", KnownEvents.GetFriendlyName("EVT_FOO"));
        }

        /// <summary>
        /// Subclassing only gives access to the protected static CreateInputParameter;
        /// ConnectionStr can be null because no connection is opened.
        /// </summary>
        class TestPersistence : SqlPersistence
        {
            protected override string ConnectionStr { get { return null; } }
            public static SqlParameter Parameter(object value) { return CreateInputParameter("@n", value); }
        }

        [Fact]
        public void BitmapsAreRecoloredAndResized()
        {
            // The two pixels not set keep the new bitmap's zero value, so only the red ones are
            // recolored.
            using (var src = new Bitmap(2, 2))
            {
                src.SetPixel(0, 0, Color.Red);
                src.SetPixel(1, 1, Color.Red);
                // Recolor and Resize return new bitmaps, so each one is disposed in its own using.
                using (var blue = BitmapHelper.Recolor(src, Color.Red, Color.Blue))
                using (var big = BitmapHelper.Resize(blue, new Size(4, 4)))
                {
                    Assert.Equal(Color.Blue.ToArgb(), blue.GetPixel(0, 0).ToArgb());
                    Assert.Equal(new Size(4, 4), big.Size);
                }
            }
            // A 3x1 kernel spreads a dot sideways; the result grows by the kernel's padding.
            using (var dot = new Bitmap(5, 5))
            using (var line = new Bitmap(3, 1))
            {
                dot.SetPixel(2, 2, Color.White);
                for (int x = 0; x < 3; x++) line.SetPixel(x, 0, Color.White);
                using (var spread = BitmapHelper.Convolve2d(dot, BitmapHelper.ToKernel(line, 1.0)))
                {
                    // Worked example: a 5-pixel width gains one column on each side for the 3-wide
                    // kernel, giving 7 by 5.
                    Assert.Equal(new Size(7, 5), spread.Size);
                    // Output column 2 lies over input column 1, next to the dot; the dot's alpha
                    // of 255 shared over the 3 kernel cells gives 85.
                    Assert.Equal(85, spread.GetPixel(2, 2).A);
                    // Row 1 holds no set pixel and the kernel is one row tall, so nothing spreads
                    // into it.
                    Assert.Equal(0, spread.GetPixel(3, 1).A);
                }
            }
            var hsv = new HsvColor(Color.FromArgb(255, 0, 128, 255));
            // This color survives the HSV conversion and back exactly.
            Assert.Equal(Color.FromArgb(255, 0, 128, 255).ToArgb(), hsv.ToRgb().ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), ColorHelper.FindColor("#00FF00", Color.Black).ToArgb());
            // An unknown name and malformed hex both return the fallback color given.
            Assert.Equal(Color.Black, ColorHelper.FindColor("NoSuchColor", Color.Black));
            Assert.Equal(Color.Black, ColorHelper.FindColor("#zz", Color.Black));
            // The in-out cubic curve passes through 0.5 at the midpoint.
            Assert.Equal(0.5, EasingHelper.Ease(0.5, EasingHelper.Functions.IN_OUT_CUBIC), 9);
        }

        [Fact]
        public void NetworkTextIsParsed()
        {
            Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 80), NetHelper.ParseIPEndPoint("[::1]:80"));
            // A bare IPv6 address takes its port from the second argument.
            Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 5), NetHelper.ParseIPEndPoint("::1", 5));
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 7), NetHelper.ParseIPEndPoint("127.0.0.1", 7));
            // Without a port in the text or as an argument, parsing throws.
            Assert.Throws<ArgumentException>(() => NetHelper.ParseIPEndPoint("127.0.0.1"));
            // Port 70000 exceeds the 16-bit range of 0 to 65535.
            Assert.Throws<ArgumentException>(() => NetHelper.ParseDnsEndPoint("host:70000"));
            IPEndPoint ep;
            Assert.False(NetHelper.TryParseIPEndpoint("", out ep));

            var uri = HttpHelper.AddQueryStringParameters(new Uri("http://h.example/p?a=1"), new Dictionary<string, string> { { "b", "x y" }, { "a", "2" } });
            // An existing parameter is replaced, a new one appended, and the space encoded as '+'.
            Assert.Equal("http://h.example/p?a=2&b=x+y", uri.AbsoluteUri);
        }

        [Fact]
        public void TextUtilitiesKeepTheirRules()
        {
            // CR, LF and CRLF each end a line; U+010A after a CR is text
            int? next = null;
            // U+010A has the same low byte as LF, so a match on whole characters must treat it as
            // text; next carries a read-ahead character between calls, so the same variable is
            // passed each time.
            var reader = new StringReader("ab\r\ncd\r\u010Aef\nlong-line");
            var lines = new List<string>();
            for (var line = StringHelper.ReadLine(reader, 4, ref next); line != null; line = StringHelper.ReadLine(reader, 4, ref next))
                lines.Add(line);
            // The limit of 4 cuts "long-line" into pieces of 4, 4 and 1 characters.
            Assert.Equal(new[] { "ab", "cd", "\u010Aef", "long", "-lin", "e" }, lines);

            // Segments that are empty after trimming are dropped.
            Assert.Equal(new[] { "a", "b" }, StringHelper.SplitAndTrim(" a ; ;b", ';'));
            // The control character becomes a replacement-character reference outside CDATA but is
            // kept as is inside it.
            Assert.Equal("a&#xFFFD;b<![CDATA[\u0001]]>", new XmlScrubber().ScrubInvalidChars("a\u0001b<![CDATA[\u0001]]>"));
            Assert.Equal("a_b", FileHelper.ReplaceInvalidFileNameChars("a/b", "_"));
            var utc = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            Assert.Equal(utc, TimeHelper.RoundTrip(TimeHelper.RoundTrip(utc)));
            // Applying RoundTrip twice gives back the same instant with its Utc kind.
            Assert.Equal(DateTimeKind.Utc, TimeHelper.RoundTrip(TimeHelper.RoundTrip(utc)).Value.Kind);
            // As with Array.BinarySearch, a missing value gives the complement of its insertion
            // index: 4 would go at index 2, so ~2.
            Assert.Equal(~2, CollectionHelper.BinarySearch(new[] { 1, 3, 5 }, 4));
            var ordered = new OrderedDictionary<string, int> { { "z", 1 }, { "a", 2 } };
            Assert.Equal(new[] { "z", "a" }, ordered.Keys);
            // a pair is in the dictionary, and removed, only with its own value
            ICollection<KeyValuePair<string, int>> pairs = ordered;
            Assert.False(pairs.Contains(new KeyValuePair<string, int>("z", 2)));
            Assert.False(pairs.Remove(new KeyValuePair<string, int>("z", 2)));
            Assert.True(pairs.Remove(new KeyValuePair<string, int>("z", 1)));
            Assert.Equal(new[] { "a" }, ordered.Keys);
            // With two elements SingleOr returns the fallback instead of throwing as Single would.
            Assert.Equal(0, new[] { 1, 2 }.SingleOr(0));
        }

        [Theory]
        [InlineData(CommunicationState.Opened, false, "Close")]
        [InlineData(CommunicationState.Opened, true, "Close,Abort")]
        [InlineData(CommunicationState.Faulted, false, "Abort")]
        [InlineData(CommunicationState.Closed, false, "")]
        public void DisposableProxyClosesOrAbortsItsChannel(CommunicationState state, bool closeThrows, string calls)
        {
            var channel = new Channel { State = state, CloseThrows = closeThrows };
            // Per the cases above: an open channel is closed, and aborted if Close throws; a
            // faulted channel is only aborted; a closed one is left alone.
            new DisposableProxy<ICommunicationObject>(channel).Dispose();
            Assert.Equal(calls, string.Join(",", channel.Calls));
            // A type argument that is not a communication object is refused in the constructor.
            Assert.Throws<ArgumentException>(() => new DisposableProxy<object>(new object()));
        }

        /// <summary>A channel that records what the proxy does to it.</summary>
        class Channel : ICommunicationObject
        {
            /// <summary>
            /// Records calls in order so the theory can compare them as one comma-joined string.
            /// </summary>
            public List<string> Calls = new List<string>();
            public bool CloseThrows;
            public CommunicationState State { get; set; }
            public void Abort() { Calls.Add("Abort"); }
            public void Close() { Calls.Add("Close"); if (CloseThrows) throw new TimeoutException(); }
            public void Close(TimeSpan timeout) { Close(); }
            public void Open() { }
            public void Open(TimeSpan timeout) { }
            /// <summary>
            /// Any call to the asynchronous open or close methods would fail the test with
            /// NotSupportedException.
            /// </summary>
            public IAsyncResult BeginClose(AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public IAsyncResult BeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public IAsyncResult BeginOpen(AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public IAsyncResult BeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            public void EndClose(IAsyncResult result) { }
            public void EndOpen(IAsyncResult result) { }
            public event EventHandler Closed { add { } remove { } }
            public event EventHandler Closing { add { } remove { } }
            public event EventHandler Faulted { add { } remove { } }
            public event EventHandler Opened { add { } remove { } }
            public event EventHandler Opening { add { } remove { } }
        }
    }
}
