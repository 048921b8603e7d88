using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ALRITRA.Frameworks.Core.Serialization
{
	/// <summary>
	/// Provides helper methods for serialization using the
	/// <see cref="System.Xml.Serialization.XmlSerializer"/> class
	/// </summary>
	public static class XmlSerializerHelper
	{
		/// <summary>
		/// Writes the the specified object to a string via the XmlSerializer
		/// </summary>
		/// <param name="item">The object to write (can be null)</param>
		/// <returns>The resulting string</returns>
		public static string WriteToString(object item)
		{
			// Indented output without an XML declaration. Passing null settings to the other
			// overload uses XmlWriter defaults, which keep the declaration.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			return WriteToString(item, settings);
		}

		/// <summary>
		/// Writes the the specified object to a string via the XmlSerializer
		/// </summary>
		/// <param name="item">The object to write (can be null)</param>
		/// <param name="settings">An XML writer configuration (can be null)</param>
		/// <returns>The resulting string</returns>
		public static string WriteToString(object item, XmlWriterSettings settings)
		{
			// A null item gives a null string, while WriteToFile throws. ReadFromString<T> turns
			// null back into default for class types.
			if (item == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new StringBuilder();
			// The writer flushes buffered output when it is disposed, so sb must be read only
			// after the using block ends. Reading it inside the block could give truncated XML.
			using (XmlWriter writer = XmlWriter.Create(sb, settings))
			{
				// The serializer is built from the runtime type, so a derived instance keeps its
				// own members. The matching read builds its serializer from T alone.
				XmlSerializer ser = new XmlSerializer(item.GetType());
				ser.Serialize(writer, item);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads an object from the specified string via the XmlSerializer
		/// </summary>
		/// <typeparam name="T">The type to deserialize</typeparam>
		/// <param name="str">The string to read the object from (can be null or empty if T is a class)</param>
		/// <returns>The deserialized object</returns>
		public static T ReadFromString<T>(string str)
		{
			return ReadFromString<T>(str, null);
		}

		/// <summary>
		/// Reads an object from the specified string via the XmlSerializer
		/// </summary>
		/// <typeparam name="T">The type to deserialize</typeparam>
		/// <param name="str">The string to read the object from (can be null or empty if T is a class)</param>
		/// <param name="settings">An XML reader configuration (can be null)</param>
		/// <returns>The deserialized object</returns>
		public static T ReadFromString<T>(string str, XmlReaderSettings settings)
		{
			// Null or empty input gives null only when T is a class. Any other T throws, including
			// Nullable types, because IsClass is false for them.
			if (string.IsNullOrEmpty(str))
			{
				if (typeof(T).IsClass)
				{
					return default(T);
				}
				else
				{
					throw new System.ArgumentNullException("str");
				}
			}

			using (StringReader sr = new StringReader(str))
			{
				using (XmlReader reader = XmlReader.Create(sr, settings))
				{
					XmlSerializer ser = new XmlSerializer(typeof(T));
					return (T)ser.Deserialize(reader);
				}
			}
		}

		/// <summary>
		/// Writes the specified object to a file via the XmlSerializer
		/// </summary>
		/// <param name="item">The object to write (can NOT be null)</param>
		/// <param name="path">The path of the file to write to</param>
		public static void WriteToFile(object item, string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			WriteToFile(item, path, settings);
		}

		/// <summary>
		/// Writes the specified object to a file via the XmlSerializer
		/// </summary>
		/// <param name="item">The object to write (can NOT be null)</param>
		/// <param name="path">The path of the file to write to</param>
		/// <param name="settings">An XML writer configuration (can be null)</param>
		public static void WriteToFile(object item, string path, XmlWriterSettings settings)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException("item");
			}

			// FileMode.Create truncates an existing file, so a Serialize failure leaves it empty
			// or partly written.
			using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				using (XmlWriter writer = XmlWriter.Create(fs, settings))
				{
					XmlSerializer ser = new XmlSerializer(item.GetType());
					ser.Serialize(writer, item);
				}
			}
		}

		/// <summary>
		/// Reads an object from the specified file via the XmlSerializer
		/// </summary>
		/// <typeparam name="T">The type to deserialize</typeparam>
		/// <param name="path">The path of the file to read the form</param>
		/// <returns>The deserialized object</returns>
		public static T ReadFromFile<T>(string path)
		{
			return ReadFromFile<T>(path, null);
		}

		/// <summary>
		/// Reads an object from the specified file via the XmlSerializer
		/// </summary>
		/// <typeparam name="T">The type to deserialize</typeparam>
		/// <param name="path">The path of the file to read the form</param>
		/// <param name="settings">An XML reader configuration (can be null)</param>
		/// <returns>The deserialized object</returns>
		public static T ReadFromFile<T>(string path, XmlReaderSettings settings)
		{
			// FileMode.Open throws if the file is missing. Unlike ReadFromString, there is no null
			// or empty shortcut here.
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				using (XmlReader reader = XmlReader.Create(fs, settings))
				{
					XmlSerializer ser = new XmlSerializer(typeof(T));
					return (T)ser.Deserialize(reader);
				}
			}
		}
	}
}
