namespace ALRITRA.Frameworks.Core.Collections
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	/// <summary>
	/// Sometimes you need a way to transform a dictionary into a serializable format for internal storage. The
	/// Framework doesn't support it for you; this dictionary reads and writes itself as XML.
	/// </summary>
	/// <typeparam name="TKey">Key type of the Dictionary</typeparam>
	/// <typeparam name="TValue">Value type of the Dictionary</typeparam>
	[Obfuscation(Feature = "renaming")]
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue>
		: Dictionary<TKey, TValue>, IXmlSerializable
	{
		/// <summary>
		/// Simple Constructor, inherits everything from dictionary
		/// </summary>
		public SerializableDictionary()
		{
		}
		/// <summary>
		/// Constructor, with a copy of the specified dictionary
		/// </summary>
		/// <param name="dictionary">Dictionary to copy while creating this dictionary</param>
		public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
		{
			if(dictionary == null)
			{
				throw new ArgumentNullException("dictionary");
			}

			// The copy uses the default key comparer, not the source's; keys distinct under a
			// custom comparer but equal by default make Add throw.
			foreach(var key in dictionary.Keys)
			{
				base.Add(key, dictionary[key]);
			}
		}

		/// <summary>
		/// transforms this dictionary into an instance of the plainer Dictionary class
		/// </summary>
		/// <returns>Dictionary class that is identical to this but does not serialize itself</returns>
		public Dictionary<TKey, TValue> ToDictionary()
		{
			var toReturn = new Dictionary<TKey, TValue>();
			foreach(var key in this.Keys)
			{
				toReturn.Add(key, this[key]);
			}
			return toReturn;
		}

		#region IXmlSerializable, provides raw XML handling of the dictionary
		/// <summary>
		/// This is for the IXmlSerializable interface; GetSchema isn't very
		/// important in this context
		/// </summary>
		/// <returns></returns>
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads the specified XML Data and stuffs it into this dictionary
		/// </summary>
		/// <param name="reader"></param>
		public void ReadXml(XmlReader reader)
		{
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// IsEmptyElement must be read before Read() moves past the wrapper; an empty
			// dictionary element has no end tag to consume.
			var wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty)
			{
				return;
			}

			// Expects each entry as item, key, value elements in exactly this order, as WriteXml
			// produces; a repeated key makes Add throw.
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement("item");

				reader.ReadStartElement("key");
				var key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("value");
				var value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				this.Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace so the loop test sees the next item or the wrapper's end tag.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Writes the XML reference for this node, which can then be deserialized later
		/// </summary>
		/// <param name="writer"></param>
		public void WriteXml(XmlWriter writer)
		{
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// Writes only the item elements; the enclosing element is written by the caller, and
			// ReadXml consumes it at its start and end.
			foreach(var key in this.Keys)
			{
				writer.WriteStartElement("item");

				writer.WriteStartElement("key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("value");
				var value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}
		#endregion IXmlSerializable

		/// <summary>
		/// Returns the first TValue in the dictionary, or default(TValue) if the
		/// collection is empty
		/// </summary>
		/// <returns></returns>
		public TValue GetFirstValue()
		{
			if (this.Count > 0)
			{
				foreach (var key in this.Keys)
					return this[key];
			}

			return default(TValue);
		}
	}
}
