using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace ALRITRA.Frameworks.Core.Serialization
{
	/// <summary>
	/// Provides helper methods for serialization using classes inheriting from
	/// <see cref="System.Runtime.Serialization.XmlObjectSerializer"/>
	/// </summary>
	internal static class XmlObjectSerializerHelper
	{
		#region Public delegates

		/// <summary>
		/// Creates a new XmlObjectSerializer
		/// </summary>
		/// <returns>The new instance</returns>
		public delegate XmlObjectSerializer CreateSerializer();

		#endregion

		#region Public methods

		/// <summary>
		/// Creates a deep copy of an object using the specified serializer
		/// </summary>
		/// <typeparam name="T">The type of the specified object</typeparam>
		/// <param name="item">The object to copy</param>
		/// <param name="createSerializer">The serializer to create a new XmlObjectSerializer (can NOT be null)</param>
		/// <returns>A deep copy of the specified object</returns>
		public static T DeepCopy<T>(T item, CreateSerializer createSerializer)
		{
			if (item == null)
			{
				return default(T);
			}

			if (createSerializer == null)
			{
				throw new System.ArgumentNullException("createSerializer");
			}

			using (MemoryStream ms = new MemoryStream())
			{
				XmlObjectSerializer serializer = createSerializer();
				serializer.WriteObject(ms, item);
				ms.Position = 0;
				return (T)serializer.ReadObject(ms);
			}
		}

		/// <summary>
		/// Writes the the specified object to a string via a new instance of
		/// the specified serializer
		/// </summary>
		/// <param name="item">The object to write (can be null)</param>
		/// <param name="createSerializer">The serializer to create a new XmlObjectSerializer (can NOT be null)</param>
		/// <returns>The resulting string</returns>
		public static string WriteToString(object item, CreateSerializer createSerializer)
		{
			if (item == null)
			{
				return null;
			}

			if (createSerializer == null)
			{
				throw new System.ArgumentNullException("createSerializer");
			}

			using (MemoryStream ms = new MemoryStream())
			{
				XmlObjectSerializer serializer = createSerializer();
				serializer.WriteObject(ms, item);
				ms.Position = 0;
				using (StreamReader reader = new StreamReader(ms))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Reads an object from the specified string via a new instance of the specified serializer
		/// </summary>
		/// <param name="str">The string to read the object from (can be null)</param>
		/// <param name="createSerializer">The serializer to create a new XmlObjectSerializer (can NOT be null)</param>
		/// <returns>The deserialized object</returns>
		public static object ReadFromString(string str, CreateSerializer createSerializer)
		{
			if (string.IsNullOrEmpty(str))
			{
				return null;
			}

			if (createSerializer == null)
			{
				throw new System.ArgumentNullException("createSerializer");
			}

			using (StringReader sr = new StringReader(str))
			{
				using (XmlReader reader = XmlReader.Create(sr))
				{
					XmlObjectSerializer serializer = createSerializer();
					return serializer.ReadObject(reader);
				}
			}
		}

		/// <summary>
		/// Writes the specified object to a file via a new instance of the specified serializer
		/// </summary>
		/// <param name="item">The object to write</param>
		/// <param name="filePath">The path of the file to write to</param>
		/// <param name="createSerializer">The serializer to create a new XmlObjectSerializer (can NOT be null)</param>
		public static void WriteToFile(object item, string filePath, CreateSerializer createSerializer)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException("item");
			}
			if (string.IsNullOrEmpty(filePath))
			{
				throw new System.ArgumentNullException("filePath");
			}

			if (createSerializer == null)
			{
				throw new System.ArgumentNullException("createSerializer");
			}

			using (XmlWriter writer = XmlWriter.Create(filePath))
			{
				XmlObjectSerializer serializer = createSerializer();
				serializer.WriteObject(writer, item);
			}
		}

		/// <summary>
		/// Reads an object from the specified file using a new instance of the specified
		/// serializer
		/// </summary>
		/// <param name="filePath">The path of the file to read the form</param>
		/// <param name="createSerializer">The serializer to create a new XmlObjectSerializer (can NOT be null)</param>
		/// <returns>The deserialized object</returns>
		public static object ReadFromFile(string filePath, CreateSerializer createSerializer)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				throw new System.ArgumentNullException("filePath");
			}

			if (createSerializer == null)
			{
				throw new System.ArgumentNullException("createSerializer");
			}
			using (XmlReader reader = XmlReader.Create(filePath))
			{
				XmlObjectSerializer serializer = createSerializer();
				return serializer.ReadObject(reader);
			}
		}

		#endregion
	}
}
