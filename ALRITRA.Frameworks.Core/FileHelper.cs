/*
 * Replaces characters that the platform's Path API rejects in file names or paths, and reads a
 * whole file as text. Both invalid-character sets are filled once in the static constructor and
 * shared by every call.
 */
using System.IO;
using System.Security;

using ALRITRA.Frameworks.Core.Collections;
using System.Text;

namespace ALRITRA.Frameworks.Core
{
  public static class FileHelper
  {
    static Set<char> sInvalidFileNameChars;
    static Set<char> sInvalidPathChars;

    static FileHelper()
    {
      sInvalidFileNameChars = new Set<char>();
      sInvalidPathChars = new Set<char>();

      foreach (char ch in Path.GetInvalidFileNameChars())
      {
        sInvalidFileNameChars.Put(ch);
      }

      foreach (char ch in Path.GetInvalidPathChars())
      {
        sInvalidPathChars.Put(ch);
      }
    }

    public static string ReplaceInvalidFileNameChars(string path, string replacement)
    {
      return ReplaceInvalidChars(path, replacement, sInvalidFileNameChars);
    }

    public static string ReplaceInvalidPathChars(string path, string replacement)
    {
      return ReplaceInvalidChars(path, replacement, sInvalidPathChars);
    }

    /// <summary>
    /// Each invalid character is replaced by the whole replacement string, which may be longer or
    /// empty; an empty replacement deletes them. For example, "a/b" with "_" gives "a_b".
    /// </summary>
    private static string ReplaceInvalidChars(string path, string replacement, Set<char> invalidChars)
    {
      if (replacement == null)
	    {
        throw new System.ArgumentNullException("replacement");
	    }

      // The null replacement check comes first, so it throws even when path is null or empty.
      if (string.IsNullOrEmpty(path))
      {
        return path;
      }

      StringBuilder builder = new StringBuilder(path.Length);
      foreach (char ch in path)
      {
        if (invalidChars.Contains(ch))
        {
          builder.Append(replacement);
        }
        else
        {
          builder.Append(ch);
        }
      }

      return builder.ToString();
    }

    /// <summary>
    /// StreamReader still honours a byte-order mark, so the encoding argument applies only to files
    /// without one; the default is UTF-8.
    /// </summary>
    public static string ReadAllText(string path, Encoding encoding = null)
    {
      if (encoding == null)
      {
        encoding = Encoding.UTF8;
      }

      using (var stream = File.OpenRead(path))
      {
        using (var sr = new StreamReader(stream, encoding))
        {
          return sr.ReadToEnd();
        }
      }
    }
  }
}
