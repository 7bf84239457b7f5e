/*
 * Path helpers over System.IO that switch separators to forward slashes.
 */
using System.IO;
using UnityEngine;

namespace OBDEZA {
  public class PathUtil {
    public static string GetDocumentPath(string filename) {
      return Path.Combine(Application.persistentDataPath, filename);
    }

    public static string Combine(string path1, string path2) {
      return ForceForwardSlash(Path.Combine(path1, path2));
    }

    /// <summary>
    /// Drops the extension and rejoins with a slash: "dir/file.txt" gives "dir/file", and
    /// "file.txt", which has no directory, gives "file".
    /// </summary>
    public static string StripExtension(string path) {
      string dirname  = Path.GetDirectoryName(path);
      string basename = Path.GetFileNameWithoutExtension(path);

      if (dirname.Length == 0)
        return basename;

      return dirname + "/" + basename;
    }

    public static string ForceForwardSlash(string path) {
      return path.Replace('\\', '/');
    }
  }
}
