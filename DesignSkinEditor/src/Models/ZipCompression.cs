/*
 * Builds and unpacks a zip archive at CompressFilePath. Paths collect in one list, either singly
 * through AddFile or as a whole tree through CompressDirectory, and Compress writes all of them
 * with entry names made relative to RootDirectory. No operation throws: each returns false and
 * keeps the exception in LastException for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// Zip archives of files, named in the archive relative to RootDirectory.
    /// </summary>
    public class ZipCompression : IFileCompression
    {
        /// <summary>
        /// Paths are only ever added here, so every Compress writes all paths added so far.
        /// </summary>
        private readonly List<string> _Files = new List<string>();

        public string CompressFilePath { get; set; }
        public string RootDirectory { get; set; }
        public Exception LastException { get; private set; }

        public bool CompressDirectory(string Path)
        {
            this.RootDirectory = Path;
            // RootDirectory is set first because Compress cuts its length off each path; files in
            // every subfolder are taken.
            this._Files.AddRange(Directory.GetFiles(Path, "*", SearchOption.AllDirectories));
            return this.Compress();
        }

        public void AddFile(string FilePath)
        {
            this._Files.Add(FilePath);
        }

        /// <summary>
        /// Writes the added files to CompressFilePath, replacing an older archive.
        /// </summary>
        public bool Compress()
        {
            try
            {
                // File.Delete does nothing when the file is absent; ZipArchiveMode.Create fails on
                // a file that already exists, so the old archive has to go first.
                File.Delete(this.CompressFilePath);
                using (ZipArchive zip = ZipFile.Open(this.CompressFilePath, ZipArchiveMode.Create))
                {
                    // Entry name example: with RootDirectory C:\Skins\Blue and the file
                    // C:\Skins\Blue\img\On.png, cutting 13 characters leaves \img\On.png and
                    // trimming gives img\On.png, so every added path must start with
                    // RootDirectory.
                    foreach (string file in this._Files)
                        zip.CreateEntryFromFile(file, file.Substring(this.RootDirectory.Length).TrimStart('\\', '/'));
                }
                return true;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
                return false;
            }
        }

        public bool Extract()
        {
            return this.Extract(this.RootDirectory);
        }

        public bool Extract(string RootDirectory)
        {
            try
            {
                ZipFile.ExtractToDirectory(this.CompressFilePath, RootDirectory);
                return true;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
                return false;
            }
        }
    }
}
