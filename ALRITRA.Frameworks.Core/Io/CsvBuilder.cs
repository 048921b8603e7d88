using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ALRITRA.Frameworks.Core.Io
{
    /// <summary>
    /// Builds csv representations of data.
    /// </summary>
    public class CsvBuilder
    {
        /// <summary>
        /// Adds a row to the csv object.
        /// </summary>
        /// <param name="fields">The fields that make up a single row.</param>
        public void AddRow(IList fields) {
            AddRow(fields, mStringBuilder);
        }

        /// <summary>
        /// Converts a list of objects into a csv representation.
        /// </summary>
        /// <param name="fields">The object to serialise to a single csv row.</param>
        /// <returns>The csv string.</returns>
        public static string ToString(IList fields) {
            var sb = new StringBuilder();
            AddRow(fields, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Converts this instance to a string.
        /// </summary>
        /// <returns>The string value of this instance.</returns>
        public override string ToString() {
            return mStringBuilder.ToString();
        }

        /// <summary>
        /// Adds the fields as a row to csv.
        /// </summary>
        private static void AddRow(IList fields, StringBuilder sb) {
            // An empty list produces just a line break. Null elements become empty fields, so the
            // column positions are kept.
            if (fields == null)
                throw new ArgumentNullException("fields");

            for (int i = 0; i < fields.Count; ++i)
            {
                if (fields[i] != null)
                    sb.Append(Format(fields[i].ToString()));

                if (i < fields.Count - 1)
                    sb.Append(',');
            }

            sb.AppendLine();
        }

        /// <summary>
        /// Formats the specified <paramref name="field"/> according to csv escaping rules.
        /// </summary>
        /// <param name="field">The field to format.</param>
        /// <returns>A formatted csv conforming field suitable for serialisation.</returns>
        private static string Format(string field) {
            string s = field.Replace("\"", "\"\"");

            if (s.Contains("\"") || s.Contains(",") || s.Contains(cCr) || s.Contains(cLf) || s.Trim() != s)
                s = "\"" + s + "\"";

            return s;
        }

        private StringBuilder mStringBuilder = new StringBuilder();

        private const string cCr = "\r";
        private const string cLf = "\n";
    }
}
