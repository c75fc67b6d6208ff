/*
 * Wraps in-memory gzip compression and decompression of byte arrays, compression of a whole file
 * read from disk, and extraction of one entry from a zip archive to a target path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Linq;

namespace InstallerBase
{

    public class WELROZOCompression {
          public enum CompressionLevel
  {
      Optimal,
      Fastest,
      NoCompression
  }
        

        public static byte[] compress(byte[] data)
        {
            using (var compressedStream = new MemoryStream())
            {
                using (var zipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                using (var sourceStream = new MemoryStream(data))
                {
                    sourceStream.CopyTo(zipStream);
                }
                // ToArray is read after the GZipStream is disposed, which writes its final block;
                // MemoryStream.ToArray still works after the gzip stream has closed it.
                return compressedStream.ToArray();
            }
        }

        public static byte[] decompress(byte[] compressed)
        {
            using (var compressedStream = new MemoryStream(compressed))
            using (var zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
            using (var resultStream = new MemoryStream())
            {
                zipStream.CopyTo(resultStream);
                return resultStream.ToArray();
            }
        }


        public static byte[] GetFile(string path)
        {
            byte[] item = System.IO.File.ReadAllBytes(path);
            item = compress(item);
            return item;
        }

       
        public static void SetFile(string FilePath, string ZipfilePath, string ID,bool notToRemove)
        {
            using (ZipArchive archive = ZipFile.Open(ZipfilePath, ZipArchiveMode.Read))
            {
                // The entry name is the ID; when no entry has that name GetEntry returns null and
                // the extraction below throws.
                var theFile = archive.GetEntry(ID);
                // Globals.setAction is called with the path only when notToRemove is false, before
                // the directory is created and the file is written.
                if(!notToRemove) Globals.setAction(Globals.iAction.File, FilePath);
                string Destfolder = Path.GetDirectoryName(FilePath);
                Globals.CreateDir(Destfolder);
                ZipFileExtensions.ExtractToFile(theFile, FilePath, overwrite: true);
            }
        }
        }


}
