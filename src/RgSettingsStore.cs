using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Script.Serialization;

namespace RansomGuard
{
  /// <summary>
  /// Keeps the settings' name -> serialized value pairs as JSON in one file, in a folder named
  /// after the application under the user's application-data folder.
  /// </summary>
  class RgSettingsStore
  {
    private const string configFileName = "user.config";

    /// <summary>
    /// Recomputed on every read and created if missing, so a path from it always points to an
    /// existing folder.
    /// </summary>
    public static string AppDataFolder
    {
      get
      {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                     Assembly.GetExecutingAssembly().GetName().Name);
        Directory.CreateDirectory(folder);
        return folder;
      }
    }

    public Dictionary<string, string> ReadConfiguration()
    {
      string path = Path.Combine(AppDataFolder, configFileName);
      // With no file yet, the store is empty and every setting keeps its default.
      if (!File.Exists(path)) return new Dictionary<string, string>();

      using (IConfigStream configStream = new PlainConfigStream())
      using (StreamReader reader = new StreamReader(configStream.OpenToRead(path)))
      {
        // JSON "null" deserializes to null, so the ?? keeps the result a dictionary.
        return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(reader.ReadToEnd())
               ?? new Dictionary<string, string>();
      }
    }

    public void WriteConfiguration(Dictionary<string, string> config)
    {
      using (IConfigStream configStream = new PlainConfigStream())
      using (StreamWriter writer = new StreamWriter(configStream.OpenToWrite(Path.Combine(AppDataFolder, configFileName))))
      {
        writer.Write(new JavaScriptSerializer().Serialize(config));
      }
    }
  }
}
