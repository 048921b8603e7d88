using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;

namespace ALRITRA.Frameworks.Core.Serialization
{
	/// <summary>
	/// Provides helper methods for serialization using a simplified
	/// version of <see cref="System.Runtime.Serialization.NetDataContractSerializer"/>
	/// that requires less meta data compared to
	/// <see cref="System.Runtime.Serialization.NetDataContractSerializer"/>
	/// </summary>
	public static class SimpleTypedSerializerHelper
	{
		#region Public methods

		/// <summary>
		/// Writes the the specified object to a string via SimpleTypedSerializer
		/// </summary>
		/// <param name="item">The object to write (can be null)</param>
		/// <returns>The resulting string</returns>
		public static string WriteToString(object item)
		{
			return XmlObjectSerializerHelper.WriteToString(item, CreateSerializer);
		}

		/// <summary>
		/// Reads an object from the specified string via SimpleTypedSerializer
		/// </summary>
		/// <param name="str">The string to read the object from (can be null)</param>
		/// <returns>The deserialized object</returns>
		public static object ReadFromString(string str)
		{
			return XmlObjectSerializerHelper.ReadFromString(str, CreateSerializer);
		}

		/// <summary>
		/// Writes the specified object to a file via SimpleTypedSerializer
		/// </summary>
		/// <param name="item">The object to write</param>
		/// <param name="filePath">The path of the file to write to</param>
		public static void WriteToFile(object item, string filePath)
		{
			XmlObjectSerializerHelper.WriteToFile(item, filePath, CreateSerializer);
		}

		/// <summary>
		/// Reads an object from the specified file via SimpleTypedSerializer
		/// </summary>
		/// <param name="filePath">The path of the file to read the form</param>
		/// <returns>The deserialized object</returns>
		public static object ReadFromFile(string filePath)
		{
			return XmlObjectSerializerHelper.ReadFromFile(filePath, CreateSerializer);
		}

		#endregion

		#region Private helper methods

		/// <summary>
		/// Default create-method
		/// </summary>
		/// <returns>The new instance</returns>
		private static XmlObjectSerializer CreateSerializer()
		{
			return new SimpleTypedSerializer();
		}

		#endregion

		#region Simple object serializer

		/// <summary>
		/// Reads and writes objects and also stores the type so that it can
		/// can be deserialized. This is a simplified version that requires
		/// much less meta data compared to the other serializer classes.
		/// </summary>
		private class SimpleTypedSerializer : XmlObjectSerializer
		{
			private const string TypedItemNamespace = "http://vendor.example/tp/frameworks/core/wcf/v1";

			public override bool IsStartObject(XmlDictionaryReader reader)
			{
				throw new System.NotSupportedException();
			}

			/// <summary>
			/// Deserializes the next object from the specified <see cref="System.Xml.XmlDictionaryReader">reader</see>
			/// </summary>
			/// <param name="reader">The <see cref="System.Xml.XmlDictionaryReader"/> used
			/// to retrieve the data necessary to reconstitute the object.</param>
			/// <param name="verifyObjectName">true if the name and namespace of the reader has to be checked against the name and namespace
			/// of the data contract; otherwise false.</param>
			/// <returns>Object that is deserialized. The <see cref="System.Runtime.Serialization.XmlObjectSerializer"/> class reads 
			/// this object from the specified writer.</returns>
			public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
			{
				System.Diagnostics.Debug.Assert(reader != null);

				reader.MoveToStartElement();
				string typeName = reader.GetAttribute("TypeName", TypedItemNamespace);
				reader.ReadStartElement("TypedItem", TypedItemNamespace);
				System.Type type = System.Type.GetType(typeName);
				if (type == null)
				{
					throw new System.ApplicationException(string.Format(CultureInfo.CurrentCulture, "Failed to get type '{0}'", typeName));
				}
				DataContractSerializer serializer = new DataContractSerializer(type);
				object item = serializer.ReadObject(reader);
				reader.ReadEndElement();
				return item;
			}

			/// <summary>
			/// Serializes the beginning of the specified object to the specified <see cref="System.Xml.XmlDictionaryWriter">writer</see>
			/// </summary>
			/// <param name="writer">The <see cref="System.Xml.XmlDictionaryWriter"/> used to write to the stream.</param>
			/// <param name="graph">The object to serialize.</param>
			public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
			{
				System.Type type = graph.GetType();
				// A generic type's arguments are assembly-qualified, so that each is found in its own
				// assembly when read back.
				string name = !type.IsGenericType ? type.ToString() : string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", type.GetGenericTypeDefinition().FullName,
					string.Join(",", System.Array.ConvertAll(type.GetGenericArguments(), t => "[" + t.AssemblyQualifiedName + "]")));
				string typeName = string.Format(CultureInfo.CurrentCulture, "{0},{1}", name, type.Assembly.GetName().Name);
				writer.WriteStartElement("TypedItem", TypedItemNamespace);
				writer.WriteAttributeString("TypeName", TypedItemNamespace, typeName);
			}

			/// <summary>
			/// Serializes the contents of the specified object to the serialization stream
			/// with the specified <see cref="System.Xml.XmlDictionaryWriter">writer</see>
			/// </summary>
			/// <param name="writer">The <see cref="System.Xml.XmlDictionaryWriter"/> used to write to the stream.</param>
			/// <param name="graph">The object to serialize</param>
			public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
			{
				DataContractSerializer serializer = new DataContractSerializer(graph.GetType());
				serializer.WriteStartObject(writer, graph);
				serializer.WriteObjectContent(writer, graph);
				serializer.WriteEndObject(writer);
			}

			/// <summary>
			/// Serializes the end of the specified object to the specified <see cref="System.Xml.XmlDictionaryWriter">writer</see>
			/// </summary>
			/// <param name="writer">The <see cref="System.Xml.XmlDictionaryWriter"/> used to write to the stream.</param>
			public override void WriteEndObject(XmlDictionaryWriter writer)
			{
				writer.WriteEndElement();
			}
		}

		#endregion
	}
}
