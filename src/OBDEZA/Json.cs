/*
 * Wraps LitJson for converting objects to JSON and back. Indented output reuses one static
 * pretty-printing writer, which is reset before each use so earlier output is cleared. ToStr
 * without a flag indents.
 */
using System;
using LitJson;

namespace OBDEZA {
  public class Json {
    private static JsonWriter s_PrettyWriter;

    static Json() {
      s_PrettyWriter = new JsonWriter();
      s_PrettyWriter.PrettyPrint = true;
    }

    public static string ToStr(object obj) {
      return ToStr(obj, true);
    }

    public static string ToStr(object obj, bool bIndented) {
      if (bIndented) {
        s_PrettyWriter.Reset();
        JsonMapper.ToJson(obj, s_PrettyWriter);

        return s_PrettyWriter.ToString();
      }

      return JsonMapper.ToJson(obj);
    }

    public static T ToObj<T>(string str) {
      return JsonMapper.ToObject<T>(str);
    }

    public static object ToObj(string str, Type t) {
      return JsonMapper.ToObject(str, t);
    }
  }
}
