using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

namespace ALRITRA.Frameworks.Core.Persistence {
	/// <summary>
	/// Methods that help read typed objects from a <see cref="SqlDataReader"/>.
	/// </summary>
	public static class SqlDataReaderHelper {
		/// <summary> Initializes the <see cref="SqlDataReaderHelper"/> class. </summary>
		static SqlDataReaderHelper() {
			// Nullable and non-nullable forms share one read method; nullability only changes how
			// a database null is reported.
			sSimpleReadMethodNamesByType = new Dictionary<Type, string>();
			sSimpleReadMethodNamesByType.Add(typeof(object), "GetValue");

			sSimpleReadMethodNamesByType.Add(typeof(Byte), "GetByte");
			sSimpleReadMethodNamesByType.Add(typeof(Byte?), "GetByte");

			sSimpleReadMethodNamesByType.Add(typeof(Int16), "GetInt16");
			sSimpleReadMethodNamesByType.Add(typeof(Int16?), "GetInt16");

			sSimpleReadMethodNamesByType.Add(typeof(Int32), "GetInt32");
			sSimpleReadMethodNamesByType.Add(typeof(Int32?), "GetInt32");

			sSimpleReadMethodNamesByType.Add(typeof(Int64), "GetInt64");
			sSimpleReadMethodNamesByType.Add(typeof(Int64?), "GetInt64");

			sSimpleReadMethodNamesByType.Add(typeof(Single), "GetFloat");
			sSimpleReadMethodNamesByType.Add(typeof(Single?), "GetFloat");

			sSimpleReadMethodNamesByType.Add(typeof(Double), "GetDouble");
			sSimpleReadMethodNamesByType.Add(typeof(Double?), "GetDouble");

			sSimpleReadMethodNamesByType.Add(typeof(Decimal), "GetDecimal");
			sSimpleReadMethodNamesByType.Add(typeof(Decimal?), "GetDecimal");

			sSimpleReadMethodNamesByType.Add(typeof(Boolean), "GetBoolean");
			sSimpleReadMethodNamesByType.Add(typeof(Boolean?), "GetBoolean");

			// SqlDataReader does not support GetChar, so a character column is read as a string and
			// its first character is taken.
			sSimpleReadMethodNamesByType.Add(typeof(Char), "GetString");
			sSimpleReadMethodNamesByType.Add(typeof(Char?), "GetString");

			sSimpleReadMethodNamesByType.Add(typeof(String), "GetString");

			sSimpleReadMethodNamesByType.Add(typeof(Guid), "GetGuid");
			sSimpleReadMethodNamesByType.Add(typeof(Guid?), "GetGuid");

			sSimpleReadMethodNamesByType.Add(typeof(DateTime), "GetDateTime");
			sSimpleReadMethodNamesByType.Add(typeof(DateTime?), "GetDateTime");
		}

		/// <summary>
		/// Reads an item of simple type a <see cref="SqlDataReader" />.
		/// </summary>
		/// <typeparam name="T">An output type.</typeparam>
		/// <param name="reader">A reader with some rows.</param>
		/// <param name="index">The index of the desired column.</param>
		/// <param name="item">Output data.</param>
		/// <returns></returns>
		///<exception cref="ApplicationException">If the conversion fails.</exception>
		public static Boolean TryRead<T>(SqlDataReader reader, Int32 index, out T item) {
			String readMethodName;
			if (sSimpleReadMethodNamesByType.TryGetValue(typeof(T), out readMethodName)) {
				if (reader.IsDBNull(index)) {
					item = default(T);
					// A database null yields true only when default(T) is null: nullable types,
					// String and Object succeed, while Int32, DateTime and other value types
					// return false with item left at its default.
					return item == null;
				} else {
					// The method is looked up by name on the reader's runtime type each call.
					MethodInfo method = reader.GetType().GetMethod(readMethodName);
					if (method == null) throw new ApplicationException("incorrect readMethodName");

					// The cast unboxes to T, so Int32? receives the Int32 from GetInt32; a column
					// whose stored type differs from T throws from the reader inside Invoke.
					Object value = method.Invoke(reader, new Object[] { index });
					item = (T)((typeof(T) == typeof(Char) || typeof(T) == typeof(Char?)) ? ((String)value)[0] : value);
					return true;
				}
			} else {
				// Types without an entry, such as enums or byte arrays, are not read at all; the
				// caller gets false and the default value.
				item = default(T);
				return false;
			}
		}

		private static Dictionary<Type, String> sSimpleReadMethodNamesByType;
	}
}
