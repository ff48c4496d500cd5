// Stand-in for Foxit PDF printing (Foxit.PDF.Printing), which can't be had here: the members the
// client calls. The PDF is handed to the system's print command (lp, CUPS) for the named printer.
using System;
using System.Diagnostics;
using System.IO;

namespace Foxit.PDF.Printing
{
    public class PrintJob
    {
        private readonly string _printerName;
        private readonly string _fileName;

        public PrintJob(string printerName, string fileName)
        {
            _printerName = printerName;
            _fileName = fileName;
        }

        /// <summary>Stand-in: no licence is involved in handing a file to the print command; the text is only kept.</summary>
        public static void AddLicense(string license)
        {
            License = license;
        }

        internal static string License { get; private set; }

        /// <summary>Sends the PDF to the printer and waits for the print command; fails if it does.</summary>
        public void Print()
        {
            if (!File.Exists(_fileName))
                throw new FileNotFoundException("PDF file to print not found", _fileName);
            var start = new ProcessStartInfo
            {
                FileName = "lp",
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            start.Arguments = string.IsNullOrEmpty(_printerName)
                ? Quote(_fileName)
                : "-d " + Quote(_printerName) + " " + Quote(_fileName);
            using (Process process = Process.Start(start))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("Printing failed: " + error.Trim());
            }
        }

        private static string Quote(string value)
        {
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }
    }
}
