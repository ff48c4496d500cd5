/*
 * Writes zip archives from a list of files and extracts archives into a folder.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using RBD.Client.Interfaces;

namespace RBD.Client.Components
{
    /// <summary>
    /// Архивы zip (System.IO.Compression)
    /// </summary>
    public class ZipCompressFiles : ICompressFiles
    {
        public void Compress(string[] files, string folderPath, string fileName, params string[] keepFiles)
        {
            Directory.CreateDirectory(folderPath);
            var archivePath = Path.Combine(folderPath, fileName);
            // ZipFile.Open in Create mode fails on an existing file, so an old archive with the
            // same name is deleted first.
            if (File.Exists(archivePath))
            {
                File.Delete(archivePath);
            }
            using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                // Missing files are skipped, and each entry is stored under the bare file name
                // without its folders.
                foreach (var file in files.Where(File.Exists))
                {
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
            var keep = keepFiles ?? new string[0];
            // After archiving, each source file is deleted unless its path appears in keepFiles by
            // exact string match. A null keepFiles keeps nothing.
            foreach (var file in files.Where(File.Exists).Where(f => !keep.Contains(f)))
            {
                File.Delete(file);
            }
        }

        public bool UnZipFiles(string zipFileName, string folderPath)
        {
            try
            {
                Directory.CreateDirectory(folderPath);
                using (var archive = ZipFile.OpenRead(zipFileName))
                {
                    var root = Path.GetFullPath(folderPath);
                    foreach (var entry in archive.Entries)
                    {
                        // Entries whose resolved path falls outside the target folder, for example
                        // through "..\", are skipped.
                        var target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                        if (!target.StartsWith(root, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        // An empty Name marks a folder entry, which is only created.
                        if (string.IsNullOrEmpty(entry.Name))
                        {
                            Directory.CreateDirectory(target);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        // Existing files are overwritten.
                        entry.ExtractToFile(target, true);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false; files extracted before the failure
                // stay on disk.
                Logger.GetLogger().Error("UnZipFiles " + zipFileName, ex);
                return false;
            }
        }
    }
}
