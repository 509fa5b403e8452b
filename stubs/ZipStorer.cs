// Stand-in for ZipStorer, the outside single-file zip library (Jaime Olivares) that the program was built with and
// that no package registry serves. Only the members the program calls (mainProject.extractDefaultFiles), written
// over System.IO.Compression; it sits in that namespace as the library's class does.
using System.Collections.Generic;
using System.IO;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        /// <summary>An entry of the archive's central directory.</summary>
        public struct ZipFileEntry
        {
            /// <summary>the entry's path inside the archive ('/' separated; a folder ends with '/')</summary>
            public string FilenameInZip;
        }

        private ZipArchive archive;

        /// <summary>Opens an existing archive for reading.</summary>
        public static ZipStorer Open(string filename)
        {
            ZipStorer zip = new ZipStorer();
            zip.archive = ZipFile.OpenRead(filename);
            return zip;
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                entries.Add(new ZipFileEntry { FilenameInZip = entry.FullName });
            }
            return entries;
        }

        /// <summary>Writes the entry to filename (replacing a file there); a folder entry creates the folder.</summary>
        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            if (filename.EndsWith("/") || filename.EndsWith("\\"))
            {
                Directory.CreateDirectory(filename);
                return true;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            archive.GetEntry(entry.FilenameInZip).ExtractToFile(filename, true);
            return true;
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
