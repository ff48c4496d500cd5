/*
 * Process helpers: one counts running processes named RBD.Client, including the current one, and
 * one opens an existing folder through the shell.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RBD.Client.Services
{
    public static class RbdSystem
    { 
        public static int GetRbdClientProcessCount()
        {
            const string processName = "RBD.Client";
            return Process.GetProcessesByName(processName).Count();
        }

        /// <summary>
		/// Показать папку в Windows Explorer
        /// </summary>
        /// <param name="path">Путь к папке</param>
        public static void OpenFolderInExplorer(string path)
        {
            if (Directory.Exists(path))
            {
                // A folder that does not exist is ignored; for one that exists, Process.Start with
                // its path opens it in Explorer.
                Process.Start(path);
            }
        }
    }
}
