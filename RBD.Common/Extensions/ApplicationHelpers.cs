using System;
using System.Diagnostics;
using System.IO;

namespace RBD.Common.Extensions
{
    public static class ApplicationHelpers
    {
        /// <summary>
        /// Открывает страницу справки (путь относительно папки приложения) программой,
        /// связанной с HTML.
        /// </summary>
        public static void OpenHtmlHelpContent(string relativePath)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
