using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// Reads CSV files presented as streams into lines and fields.
    /// </summary>
    public class CsvReader: IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CsvReader" /> class.
        /// </summary>
        /// <param name="stream">The data stream to read the CSV entries from.</param>
        public CsvReader(Stream stream) {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // The StreamReader takes ownership; disposing this reader also closes the stream.
            mReader = new StreamReader(stream);
        }

        /// <summary>
        /// Disposes the underlying instances.
        /// </summary>
        public void Dispose() {
            mReader.Dispose();
        }

        /// <summary>
        /// Gets the current row into the CSV stream.
        /// </summary>
        public int CurrRow {
            get {
                return mCurrRow;
            }
        }

        /// <summary>
        /// Reads a row from the underlying stream.
        /// </summary>
        /// <returns>The row separated by columns.</returns>
        public string[] ReadRow() {
            bool fieldsRemain;
            string field = ReadField(out fieldsRemain);
            // Null only at end of stream before any character of a new row.
            if (field == null) {
                return null;
            }

            var l = new List<string>();
            l.Add(field);

            while (fieldsRemain) {
                field = ReadField(out fieldsRemain);
                // A trailing empty field at end of stream is dropped, so "a,b," at EOF gives two
                // fields, but "a,b,\n" gives three.
                if (field != null)
                    l.Add(field);
            }

            // Counts rows returned so far, starting from zero.
            mCurrRow++;
            return l.ToArray();
        }

        /// <summary>
        /// Reads all the rows from the underlying stream.
        /// </summary>
        /// <returns>The rows read from the underlying stream.</returns>
        public string[][] ReadAllRows() {
            var ret = new List<string[]>();
            for (var row = ReadRow(); row != null; row = ReadRow()) {
                ret.Add(row);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Read a discreet field from the current row.
        /// </summary>
        /// <param name="fieldsRemain">#True if the current row has additional fields; false otherwise.</param>
        /// <returns>The field from the current row.</returns>
        private string ReadField(out bool fieldsRemain) {
            // Returns null only at end of stream. fieldsRemain is false when the field ended the
            // row or the stream.
            int n = mReader.Read();
            if (n == -1) {
                fieldsRemain = false;
                return null;
            }

            char c = (char)n;
            var sb = new StringBuilder();
            int q = 0;

            // A separator as the first character means an empty field.
            if (c == ',') {
                fieldsRemain = true;
                return string.Empty;
            }
            else if (c == cCr) {
                // Consuming the paired character makes CRLF or LFCR a single row break, not an
                // extra empty row.
                Consume(cLf);
                fieldsRemain = false;
                return string.Empty;
            }
            else if (c == cLf) {
                Consume(cCr);
                fieldsRemain = false;
                return string.Empty;
            }

            if (c == '"')
                q++;

            sb.Append(c);
            fieldsRemain = true;

            for (;;) {
                n = mReader.Read();

                if (n == -1) {
                    fieldsRemain = false;
                    break;
                }

                c = (char)n;

                // An even quote count means we are outside quotes, where separators and line ends
                // take effect.
                if (q % 2 == 0) {
                    if (c == ',')
                        break;

                    if (c == cCr) {
                        Consume(cLf);
                        fieldsRemain = false;
                        break;
                    }

                    if (c == cLf) {
                        Consume(cCr);
                        fieldsRemain = false;
                        break;
                    }
                }

                if (c == '"') {
                    if (q == 0)
                        sb = new StringBuilder(); // We only had start and end quotes drop them.

                    q++;
                }

                sb.Append(c);
            }

            string s = sb.ToString();

            // Odd count at end of field or stream means the quote was never closed. Such data is
            // rejected.
            if (q % 2 != 0)
                throw new IOException("Unclosed quote in field");

            // Strips the outer quotes and collapses doubled quotes: "a""b" gives a"b.
            if (q > 0) {
                DebugHelper.Assert(s.Length > 1);
                s = s.Remove(0, 1);
                s = s.Remove(s.Length - 1);
                s = s.Replace("\"\"", "\"");
            }

            return s;
        }

        /// <summary>
        /// Removes the next consecutive instance of the specified character from the underlying stream.
        /// </summary>
        /// <param name="c">The character to consume.</param>
        private void Consume(char c) {
            int n = mReader.Peek();
            if (n != -1 && (char)n == c)
                mReader.Read();
        }

        /// <summary>
        /// The wrapped reader.
        /// </summary>
        private StreamReader mReader;

        /// <summary>
        /// Carriage return constant.
        /// </summary>
        private const char cCr = '\r';

        /// <summary>
        /// Linefeed constant.
        /// </summary>
        private const char cLf = '\n';

        /// <summary>
        /// The current row being processed.
        /// </summary>
        private int mCurrRow = 0;
    }
}
