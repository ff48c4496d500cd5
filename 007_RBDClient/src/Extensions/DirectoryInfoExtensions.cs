/*
 * Collects the files of a directory and, recursively, of every subdirectory into one flat array.
 * The directory's own files come first, then each subdirectory's files in GetDirectories order.
 */
using System.Collections.Generic;
using System.IO;

namespace RBD.Client.Extensions
{
    public static class DirectoryInfoExtensions
    {
        public static FileInfo[] GetFilesAll(this DirectoryInfo dir)
        {
            var dResult = new List<FileInfo>();
            dResult.AddRange(dir.GetFiles());
            foreach (var item in dir.GetDirectories())
            {
                dResult.AddRange(GetFilesAll(item));
            }
            return dResult.ToArray();
        }
    }
}
