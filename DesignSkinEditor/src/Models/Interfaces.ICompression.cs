/*
 * Compress and Extract return bool, and LastException holds the error. IFileCompression adds an
 * archive path, a root directory, and directory and file operations.
 */
using System;

namespace DesignSkinEditor.Models
{
    public interface ICompression
    {
        bool Compress();
        bool Extract();
        Exception LastException { get; }
    }

    public interface IFileCompression : ICompression
    {
        string CompressFilePath { get; set; }
        string RootDirectory { get; set; }

        bool CompressDirectory(string Path);
        void AddFile(string FilePath);
        bool Extract(string RootDirectory);
    }
}
