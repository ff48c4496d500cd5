/*
 * Deletes files given as names, as FileInfo objects or as the contents of a directory, sending
 * every deletion through DeleteFile so each one is attempted on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RBD.Client.Services
{
    public static class FileService
    {
        public static void DeleteFiles(IEnumerable<string> fileNames)
        {
            foreach (var fileName in fileNames)
            {
                DeleteFile(fileName);
            }
        }

        public static void DeleteFiles(IEnumerable<FileInfo> files)
        {
            foreach (var file in files)
            {
                DeleteFile(file.FullName);
            }
        }

        public static void DeleteFiles(DirectoryInfo directory)
        {
            if (directory.Exists)
            {
                // Only top-level files are listed, so subdirectories and their files stay; a
                // missing directory is skipped without error.
                var fileInfos = directory.GetFiles();

                foreach (var fileInfo in fileInfos)
                {
                    DeleteFile(fileInfo.FullName);
                }
            }
        }

        public static void DeleteFile(string fileName)
        {
            try
            {
                // Any exception is swallowed, so a failed delete is not reported and does not stop
                // the loops that call this.
                File.Delete(fileName);
            }
            catch (Exception)
            {
            }
        }
    }
}
