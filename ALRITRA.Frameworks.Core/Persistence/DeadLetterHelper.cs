/*
 * Saves an object or string as a uniquely named XML file in a DeadLetters folder under the
 * configured data directory, and returns the file's path. Objects are serialized with
 * SimpleTypedSerializerHelper, falling back to XmlSerializerHelper if that throws. Both routes end
 * in WriteStringToFile.
 */
using System;
using System.IO;
using ALRITRA.Frameworks.Core.Configuration;
using ALRITRA.Frameworks.Core.Logging;
using ALRITRA.Frameworks.Core.Serialization;

namespace ALRITRA.Frameworks.Core.Persistence {
	/// <summary> An item that could not be persisted to a database, a queue, or a web service is called a Dead Letter. </summary>
	public static class DeadLetterHelper {
		private static readonly Object sSyncRoot = new Object();

		public static String WriteObjectToFile(Object item) {
			String objXml;
			try {
				objXml = SimpleTypedSerializerHelper.WriteToString(item);
			} catch (Exception e) {
				Log.Warn("Failed to serialize item with SimpleTypedSerializerHelper. falling back to XmlSerializationHelper.", e);
				// If this fallback also throws, the exception reaches the caller and no file is
				// written.
				objXml = XmlSerializerHelper.WriteToString(item);
			}

			return WriteStringToFile(objXml);
		}


		public static String WriteStringToFile(String str) {
			if (String.IsNullOrEmpty(str)) {
				// An empty string is rejected here too.
				throw new ArgumentNullException("str");
			}

			String path = Path.Combine(ConfigHelper.DataDirectory, "DeadLetters");

			lock (sSyncRoot) {
				if (!Directory.Exists(path)) {
					Directory.CreateDirectory(path);
				}
			}

			// The UTC millisecond timestamp orders the files by time, and the GUID keeps two
			// writes in the same millisecond apart.
			var spec = Path.Combine(path, String.Format("{0:yyyy-MM-dd.HH-mm-ss-fff}.{1}.xml", DateTime.UtcNow, Guid.NewGuid().ToString()));

			File.WriteAllText(spec, str);

			return spec;
		}
	}
}
