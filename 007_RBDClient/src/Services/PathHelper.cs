/*
 * Small file-system helpers: joining several path segments, creating a directory if absent,
 * listing file names in the working directory, and building a unique PDF path in the station
 * report folder.
 */
using System.IO;
using System.Linq;
using System;
using RBD.Client.Interfaces;

namespace RBD.Client.Services
{
    public class PathHelper
    {
        public static string Combine(string path1, params string[] paths)
        {
            foreach (var path in paths)
            {
                // Path.Combine discards what came before when a later segment is rooted, so
                // Combine("a", "b", @"\c") returns @"\c".
                path1 = Path.Combine(path1, path);
            }
            return path1;
        }

        public static void CreateDirectory(string path1, params string[] paths)
        {
            var path = Combine(path1, paths);
            var dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
        }

        public static string[] GetFilesInCurrentDirectory()
        {
            return new DirectoryInfo(Directory.GetCurrentDirectory()).GetFiles().Select(x => x.Name).ToArray();
        }

        protected static IFolderService FolderService { get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); } }

        public static string NewPdfFileName()
        {
            // No separator is added, so StationReportPath must already end with one for the file
            // to land inside that folder.
            return string.Format("{0}{1}.pdf", FolderService.StationReportPath, Guid.NewGuid());
        }
    }
}
