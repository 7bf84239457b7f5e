using System;
using System.IO;
using LitJson;
using UnityEngine;

namespace OBDEZA {
  /// <summary>
  /// Writes an object as indented JSON to a file for inspection.
  /// </summary>
  public class Dumper {
    public static void Dump<T>(T obj) {
      // Name is local time such as "20240131_151500.dump", on a 24-hour clock.
      string timeStr = DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dump";

      Dump(obj, timeStr);
    }

    public static void Dump<T>(T obj, string path) {
      string buf = Json.ToStr(obj, true);

      // A relative path resolves against the process working directory, not the persistent data
      // folder.
      using (StreamWriter writer = new StreamWriter(path))
        writer.Write(buf);
    }
  }
}
