// Stand-in for Ionic.Utils.Zip.ZipFile (the old DotNetZip API; the served DotNetZip package has another
// namespace and API): only the members that DalneBex calls, handed on to System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Ionic.Utils.Zip
{
    public class ZipFile
    {
        private readonly string _name;
        private readonly List<KeyValuePair<string, string>> _added = new List<KeyValuePair<string, string>>();

        public ZipFile(string name)
        {
            _name = name;
        }

        /// <summary>Queues a file for Save, stored under directoryPathInArchive ("" for the root).</summary>
        public void AddFile(string fileName, string directoryPathInArchive)
        {
            string entry = Path.GetFileName(fileName);
            if (!string.IsNullOrEmpty(directoryPathInArchive))
                entry = directoryPathInArchive.Replace('\\', '/').TrimEnd('/') + "/" + entry;
            _added.Add(new KeyValuePair<string, string>(fileName, entry));
        }

        /// <summary>Writes the archive with every added file, replacing an existing one.</summary>
        public void Save()
        {
            File.Delete(_name);
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(_name, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, string> file in _added)
                    archive.CreateEntryFromFile(file.Key, file.Value);
            }
        }

        /// <summary>Extracts one entry into directory, creating it and overwriting a file of the same name.</summary>
        public void Extract(string entryName, string directory)
        {
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(_name))
            {
                ZipArchiveEntry entry = archive.GetEntry(entryName);
                if (entry == null)
                    throw new ArgumentException(string.Format("The entry '{0}' is not in {1}.", entryName, _name));

                string target = Path.Combine(directory, entryName);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
            }
        }
    }
}
