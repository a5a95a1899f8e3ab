// Reads the text files that the stand-ins and the host example are set up from: name=value lines,
// where # starts a comment and lines without a name are passed over.
using System.Collections.Generic;
using System.IO;

namespace Stubs
{
    public static class NameValueFile
    {
        /// <summary>
        /// The file's name=value pairs in file order, each name and value trimmed.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Read(string path)
        {
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.Split('#')[0];
                var eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim().Length > 0)
                    yield return new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
        }
    }
}
