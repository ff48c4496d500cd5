/*
 * Hands update work to RBD.Client.Updater.exe in the startup folder and closes this application so
 * that the updater can run. Each launcher passes a mode flag (-d, -r or -p) and arguments quoted
 * by QuoteArgument. ApplyPatch first unpacks the patch into the update folder. It checks for a
 * version.txt marker there and copies any updater files it finds into the startup folder before
 * launching. Folder and zip services come from the Windsor container on each access.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components.Version;
using RBD.Client.Interfaces;

namespace RBD.Client.Components
{
    public class Updater
    {
        private const string VersionFileName = "version.txt";
        private enum VersionTypeEnum
        {
            Ege = 1,
            Gia = 2
        }

        /// <summary>
        /// Evaluates to the enum member name "Ege", sent as the last -p argument.
        /// </summary>
        private static readonly string VersionType = VersionTypeEnum.Ege.ToString();
        public static void RunUpdaterProcess()
        {
            try
            {
                // Mode -d gets the current connection string and this executable's path.
                new Process
                {
                    StartInfo =
                {
                    FileName = Path.Combine(Application.StartupPath, "RBD.Client.Updater.exe"),
                    Arguments = string.Format("-d {0} {1}", QuoteArgument(Configurator.CurrentConnectionString),
                        QuoteArgument(Application.ExecutablePath))
                }
                }.Start();

                Application.Exit();
            }
            catch (Exception e)
            {
                // When Start throws, the error is logged and rethrown and Application.Exit is
                // skipped, so the app stays open.
                Logger.GetLogger().Error("RunUpdaterProcess error", e);
                throw;
            }
        }

        public static void RunImportUpdaterProcess()
        {
            try
            {
                new Process
                {
                    // Mode -r also gets the import folder and ImportedVersion, which QuoteArgument
                    // turns into text.
                    StartInfo =
                    {
                        FileName = Path.Combine(Application.StartupPath, "RBD.Client.Updater.exe"),
                        Arguments =
                            String.Format("-r {0} {1} {2} {3}", QuoteArgument(Configurator.CurrentConnectionString),
                                QuoteArgument(Application.ExecutablePath), QuoteArgument(WinsdorContainer.GetContainer.Resolve<IFolderService>().VersionImportFileFolder),
                                QuoteArgument(Configurator.ImportedVersion))
                    }
                }.Start();

                Application.Exit();
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error("RunImportUpdaterProcess error", e);
                throw;
            }
        }

        private static bool IsVersionCompatibility()
        {
            var path = Path.Combine(FolderService.UpdateUpdaterVersion, VersionFileName);
            var fileInfo = new FileInfo(path);
            // Compatibility means only that version.txt exists in the unpacked folder; its content
            // is not read.
            return fileInfo.Exists;
        }

        public static void ApplyPatch(string patchPath, Type currentAssembly)
        {
            try
            {
                // Clearing first stops files left by an earlier patch from passing the version.txt
                // check.
                FolderService.ClearUpdateFolder();
                CompressFiles.UnZipFiles(patchPath, FolderService.UpdateUpdaterVersion);
                if (!IsVersionCompatibility())
                {
                    XtraMessageBox.Show("ВНИМАНИЕ! Файлы с обновлениями не совместимы с текущей версией программы.\nОбновление невозможно!\n", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // An incompatible patch starts no updater and leaves the app open.
                    return;
                }
                // копируем updater из каталога обновления и удаляем его их каталога обновления
                var updaterFileInfo = new DirectoryInfo(FolderService.UpdateUpdaterVersion + "updater");
                // The subfolder path is joined by plain concatenation, so UpdateUpdaterVersion
                // must end with a separator. Its files overwrite those in the startup folder, and
                // the subfolder is then deleted with its contents.
                if (updaterFileInfo.Exists)
                {
                    var fileList = updaterFileInfo.GetFiles();
                    foreach (var file in fileList)
                        File.Copy(file.FullName, Application.StartupPath + "\\" + file.Name, true);
                    updaterFileInfo.Delete(true);
                }

                var assembleAttributes = currentAssembly.Assembly.GetCustomAttributes(typeof(AssemblyRBDVersionAttribute), true);
                // Uses the first AssemblyRBDVersionAttribute on the given type's assembly; its
                // ToString text is sent as the current version.
                var assemblyCurrentVersion = (assembleAttributes[0] as AssemblyRBDVersionAttribute).ToString();


                new Process
                {
                    StartInfo =
                {
                    FileName = Path.Combine(Application.StartupPath, "RBD.Client.Updater.exe"),
                    Arguments = string.Format("-p {0} {1} {2} {3} {4}",
                        QuoteArgument(Configurator.GetConnectionStringWithoutAppName()),
                        QuoteArgument(Application.ExecutablePath),
                        QuoteArgument(patchPath),
                        QuoteArgument(assemblyCurrentVersion),
                        QuoteArgument(VersionType)),
                    Domain = "proc.StartInfo"
                }
                }.Start();
                Application.Exit();
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error("RunImportUpdaterProcess error", e);
                throw;
                
            }
        }

        /// <summary>
        /// Quotes one argument by Windows command-line rules: backslashes are literal unless they
        /// come before a quote, so a run before a quote becomes 2n+1 and a run at the end is
        /// doubled. For example C:\dir\ becomes "C:\dir\\", a"b becomes "a\"b", and null or empty
        /// becomes "".
        /// </summary>
        internal static string QuoteArgument(object value)
        {
            var text = Convert.ToString(value) ?? string.Empty;
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var ch in text)
            {
                if (ch == '\\')
                {
                    // A run of backslashes is held back until the next character shows whether it
                    // must be doubled.
                    backslashes++;
                    continue;
                }
                builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so that the closing quote is not read as escaped.
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        private static ICompressFiles CompressFiles
        {
            get
            {
                // Resolved again from the container on every access.
                return WinsdorContainer.GetContainer.Resolve<ICompressFiles>();
            }
        }

        private static IFolderService FolderService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IFolderService>();
            }
        }

    }
}
