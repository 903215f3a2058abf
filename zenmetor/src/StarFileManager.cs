/*
 * File helpers for the cloud save: a folder packed into one zip file and back, and a whole file
 * read into memory.
 */
using System.IO;
using Ionic.Zip;

public static class StarFileManager
{
    // Null when the file is missing.
    public static byte[] ReadFile(string path)
    {
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }

    public static void CompressDirectory(string directory, string zipPath)
    {
        using (ZipFile zip = new ZipFile())
        {
            zip.AddDirectory(directory);
            zip.Save(zipPath);
        }
    }

    public static void DecompressToDirectory(byte[] zipData, string directory)
    {
        using (ZipFile zip = ZipFile.Read(new MemoryStream(zipData)))
        {
            zip.ExtractAll(directory, ExtractExistingFileAction.OverwriteSilently);
        }
    }
}
