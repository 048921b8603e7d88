using System.IO;
using System;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// Writes CSV entries as rows and columns to wrapped streams.
    /// </summary>
    public class CsvWriter: IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CsvWriter" /> class.
        /// </summary>
        /// <param name="stream">The underlying stream to write the CSV output to.</param>
        public CsvWriter(Stream stream) {
            if (stream == null)
                throw new ArgumentNullException("stream");

            // The StreamWriter owns the stream. Rows may sit in its buffer until Dispose.
            mWriter = new StreamWriter(stream);
        }

        /// <summary>
        /// Disposes the underlying resources.
        /// </summary>
        public void Dispose() {
            mWriter.Dispose();
        }

        /// <summary>
        /// Writes fields to a CSV row and emits a newline to separate the row from following entries.
        /// </summary>
        /// <param name="fields">The fields that constitute a CSV row entry seperated by commas.</param>
        public void WriteRow(params object[] fields) {
            mWriter.Write(CsvBuilder.ToString(fields));
        }

        /// <summary>
        /// The wrapped writer.
        /// </summary>
        private StreamWriter mWriter;
    }
}
