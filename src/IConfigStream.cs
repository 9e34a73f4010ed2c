using System;
using System.IO;

namespace RansomGuard
{
  /// <summary>
  /// Opens the settings file for RgSettingsStore; disposing closes what was opened.
  /// </summary>
  interface IConfigStream : IDisposable
  {
    Stream OpenToRead(string path);

    Stream OpenToWrite(string path);
  }
}
