/*
 * Opens a file for reading or for creating and writing, and keeps that stream so Dispose can close
 * it; Dispose closes only the most recently opened stream.
 */
using System.IO;

namespace RansomGuard
{
  class PlainConfigStream: IConfigStream
  {
    private  FileStream fileStream;

    public Stream OpenToRead(string path)
    {
      fileStream = File.OpenRead(path);
      return fileStream;
    }

    public Stream OpenToWrite(string path)
    {
      fileStream = File.Create(path);
      return fileStream;
    }

    public void Dispose()
    {
      if (fileStream != null) fileStream.Dispose();
    }
  }
}
