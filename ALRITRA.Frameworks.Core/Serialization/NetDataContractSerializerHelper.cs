using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Serialization
{
	/// <summary>
	/// Provides helper methods for serialization using the
	/// <see cref="System.Runtime.Serialization.NetDataContractSerializer"/> class
	/// </summary>
	public static class NetDataContractSerializerHelper
	{
		/// <summary>
		/// Creates a deep copy of an object via the specified NetDataContractSerializer
		/// </summary>
		/// <typeparam name="T">The type of the specified object</typeparam>
		/// <param name="item">The object to copy</param>
		/// <returns>A deep copy of the specified object</returns>
		[System.Obsolete("Do NOT use this method; Instead think about what you really need and use the appropriate serializer")]
		public static T DeepCopy<T>(T item)
		{
			// CreateSerializer is the only place that picks the serializer, so all five methods
			// here share one format.
			return XmlObjectSerializerHelper.DeepCopy<T>(item, CreateSerializer);
		}

		/// <summary>
		/// Writes the the specified object to a string via the
		/// specified NetDataContractSerializer
		/// </summary>
		/// <param name="item">The object to write (can be null)</param>
		/// <returns>The resulting string</returns>
		[System.Obsolete("Do NOT use this method; Instead think about what you really need and use the appropriate serializer")]
		public static string WriteToString(object item)
		{
			return XmlObjectSerializerHelper.WriteToString(item, CreateSerializer);
		}

		/// <summary>
		/// Reads an object from the specified string via the specified NetDataContractSerializer
		/// </summary>
		/// <param name="str">The string to read the object from (can be null)</param>
		/// <returns>The deserialized object</returns>
		[System.Obsolete("Do NOT use this method; Instead think about what you really need and use the appropriate serializer")]
		public static object ReadFromString(string str)
		{
			// Returns object rather than T, because the type to build is taken from the CLR type
			// names that NetDataContractSerializer writes into the XML, not from the caller.
			return XmlObjectSerializerHelper.ReadFromString(str, CreateSerializer);
		}

		/// <summary>
		/// Writes the specified object to a file via the specified NetDataContractSerializer
		/// </summary>
		/// <param name="item">The object to write</param>
		/// <param name="filePath">The path of the file to write to</param>
		[System.Obsolete("Do NOT use this method; Instead think about what you really need and use the appropriate serializer")]
		public static void WriteToFile(object item, string filePath)
		{
			XmlObjectSerializerHelper.WriteToFile(item, filePath, CreateSerializer);
		}

		/// <summary>
		/// Reads an object from the specified file via the specified NetDataContractSerializer
		/// </summary>
		/// <param name="filePath">The path of the file to read the form</param>
		/// <returns>The deserialized object</returns>
		[System.Obsolete("Do NOT use this method; Instead think about what you really need and use the appropriate serializer")]
		public static object ReadFromFile(string filePath)
		{
			return XmlObjectSerializerHelper.ReadFromFile(filePath, CreateSerializer);
		}

		/// <summary>
		/// Default create-method
		/// </summary>
		/// <returns>The new instance</returns>
		private static XmlObjectSerializer CreateSerializer()
		{
			// NetDataContractSerializer stores assembly-qualified type names in the output, so
			// reading it back needs those assemblies loadable.
			return new NetDataContractSerializer();
		}
	}
}
