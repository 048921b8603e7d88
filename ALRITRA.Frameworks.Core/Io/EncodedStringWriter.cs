using System.IO;
using System.Text;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// Wraps a string writer for streams in arbitrary text encodings for serialisation of data.
    /// </summary>
    public class EncodedStringWriter : StringWriter
    {
        private Encoding mEncoding;

        /// <summary>
        /// The encoding over the underlying data.
        /// </summary>
        public override Encoding Encoding {
            get {
                return mEncoding;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EncodedStringWriter" /> class.
        /// </summary>
        /// <param name="encoding">The encoding to be used.</param>
        public EncodedStringWriter(Encoding encoding) {
            // Null is stored as is, and Encoding then returns null.
            mEncoding = encoding;
        }
    }
}
