/*
 * Copies update files into the application directory and rewrites the application's config file,
 * with helpers for replacing, copying and deleting files and folders. UploadLocal reads the
 * package path, application directory and version that Program.InsertImportedVersion puts in
 * Configurator. It then stops the client, copies the package folder, records the version through
 * Downloader and restarts the client. File helpers report failure as bool results, except CopyDir,
 * which throws so that UpdateFiles turns it into false; copying stops at the first failure and
 * keeps what was already copied.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using System.Configuration;

namespace RBD.Client.Updater
{
    public class Updater
    {
        /// <summary>
        /// UpdateConfigFile writes this value into the first setting element, replacing any
        /// existing value.
        /// </summary>
        private const string FbsAddress = "http://10.0.3.1/wschecks.asmx";

        #region Патч из импорта

        /// <summary>
        /// The whole folder containing the package file is copied, not just the file. If that copy
        /// fails, the method returns without recording the version or restarting the client. On
        /// success Downloader.UpdateVersionInDb gets the package path and version, with false as
        /// its third argument.
        /// </summary>
        public static void UploadLocal()
        {
            Console.WriteLine("\n" + "ВНИМАНИЕ! После установки обновлений, " + "\n" + "приложение будет автоматически перезапущено ...." + "\n\n");
            Console.WriteLine("\t" + "+" + " Новая версия приложения: " + Configurator.LastVersion + "\n");
            Console.WriteLine("\t" + "+" + " Начинается процесс добавления обновлений");
            WindowsPrecessHelper.KillTORNETORClientPocess();
            FileInfo file = new FileInfo(Configurator.VersionPackagePath);
            DirectoryInfo applicationDirectory = new DirectoryInfo(Configurator.ApplicationDirectory);
            if (!UpdateFiles(file.Directory, applicationDirectory))
            {
                return;
            }
            Console.WriteLine("\t" + "+" + " " + Configurator.VersionPackagePath);
            Downloader.UpdateVersionInDb(Configurator.VersionPackagePath, Configurator.LastVersion, false);
            WindowsPrecessHelper.RunTORNETORClientPocess();
        }

        /// <summary>
        /// Copies the folder into Configurator.ApplicationDirectory and returns true only when
        /// every copy succeeded. The version is then recorded against the folder joined with
        /// Configurator.ApplicationFileName, e.g. D:\Pkg and client.exe give D:\Pkg\client.exe. A
        /// failed copy returns false without a restart; an exception is printed, waits for Enter
        /// and returns false.
        /// </summary>
        public static bool UpdateFiles(string directory)
        {
            try
            {
                WindowsPrecessHelper.KillTORNETORClientPocess();
                DirectoryInfo diSource = new DirectoryInfo(directory);
                DirectoryInfo diDest = new DirectoryInfo(Configurator.ApplicationDirectory);
                if (UpdateFiles(diSource, diDest))
                {
                    Downloader.UpdateVersionInDb(Path.Combine(directory, Configurator.ApplicationFileName), Configurator.LastVersion, true);
                    
                    WindowsPrecessHelper.RunTORNETORClientPocess();
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + e.Message + "\n\n" + e.StackTrace);
                Console.ReadLine();
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Top-level files are copied first, then each subfolder through CopyDir. A missing source
        /// or destination prints a message, waits for Enter and returns false before anything is
        /// copied.
        /// </summary>
        public static bool UpdateFiles(DirectoryInfo diSource, DirectoryInfo diDest)
        {
            if (!diSource.Exists)
            {
                Console.WriteLine(
                    "\n\nПроизошла ошибка! Не найдена временная " +
                    "директория с обновлениями! Обновление программы невозможно.");
                Console.ReadLine();
                return false;
            }

            if (!diDest.Exists)
            {
                Console.WriteLine(
                    "\n\nПроизошла ошибка! Не найдена директория запускающего файла! Обновление программы невозможно.");
                Console.ReadLine();
                return false;
            }

            Console.WriteLine("\t" + "+" + " Инициирован процесс обновления исполняемых файлов");

            FileInfo[] files = diSource.GetFiles();
            foreach (var file in files)
            {
                var fileTo = Path.Combine(diDest.FullName, file.Name);
                var destinationFileInfo = new FileInfo(fileTo);

                try
                {
                    Console.WriteLine(string.Format("\t\t-" + "Копирование файла: {0}", file.Name));
                    
                    // A false return from CopyFile aborts this loop just as an exception does.
                    if (!CopyFile(file.FullName, fileTo))
                    {
                        Console.WriteLine("\t\t" + "*" + " Файл заблокирован!" + "\n");

                        return false;
                    }
                }
                catch
                {
                    Console.WriteLine("\t\t" + "*" + " Файл заблокирован!" + "\n");

                    return false;
                }
            }

            DirectoryInfo[] folders = diSource.GetDirectories();
            foreach (DirectoryInfo directoryInfo in folders)
            {
                string file = Path.Combine(diDest.FullName, directoryInfo.Name);
                var destinationFileInfo = new DirectoryInfo(file);
                try
                {
                    Console.WriteLine(string.Format("\t\t-" + "Копирование папки: {0}", destinationFileInfo.Name));
                    // CopyDir throws IOException at the first file it cannot copy; this catch
                    // turns that into false, and files already copied stay.
                    CopyDir(directoryInfo.FullName, file);
                }
                catch
                {
                    Console.WriteLine("\t\t" + "*" + " Папка заблокирована!" + "\n");
                    return false;
                }

            }
            Console.WriteLine("\t\t" + "-" + " Файлы успешно обновлены" + "\n");

            return true;
        }

        /// <summary>
        /// The target folder is created when missing, and then nothing needs deleting. Otherwise
        /// the old target is removed first, because File.Copy without overwrite throws when the
        /// target exists. A failure to create the folder, delete the old file or copy returns
        /// false.
        /// </summary>
        public static bool CopyFile(string oldName, string newName)
        {
            if (!Directory.Exists(Path.GetDirectoryName(newName)))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(newName));
                }
                catch 
                {
                    return false;
                }
            }
            else
            {
                if (!DeleteFile(newName))
                {
                    return false;
                }
            }

            try
            {
                File.Copy(oldName, newName);
            }
            catch 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recursive copy that creates target folders as needed and replaces files through
        /// CopyFile; paths are joined with a backslash.
        /// </summary>
        public static void CopyDir(string oldName, string newName)
        {            
            if (!Directory.Exists(newName))
            {
                Directory.CreateDirectory(newName);
            }

            foreach (string dir in Directory.GetFiles(oldName))
            {
                if (!CopyFile(dir, newName + "\\" + Path.GetFileName(dir)))
                {
                    // Turned into an exception so the caller's catch stops the whole update.
                    throw new IOException("Не удалось скопировать файл: " + dir);
                }
            }

            foreach (string dir in Directory.GetDirectories(oldName))
            {
                CopyDir(dir, newName + "\\" + Path.GetFileName(dir));
            }
        }

        /// <summary>
        /// A missing file counts as deleted. The read-only flag is cleared first because
        /// FileInfo.Delete fails on read-only files. Exceptions are swallowed, and the result is
        /// whether the file is gone afterwards.
        /// </summary>
        public static bool DeleteFile(string FileName)
        {                                               
            if (!File.Exists(FileName))
            {
                return true;
            }

            try
            {
                FileInfo finfo = new FileInfo(FileName);
                finfo.IsReadOnly = false;
                finfo.Delete();                
            }
            catch 
            {                
            }

            return !File.Exists(FileName);
        }

        /// <summary>
        /// Deletes files without checking results, then subfolders recursively, then the folder
        /// itself. Directory.Delete without recursion fails if anything is left, and that is
        /// swallowed, so the result is just whether the folder is gone; a missing folder returns
        /// true.
        /// </summary>
        public static bool DeleteDir(string FolderName)
        {
            if (!Directory.Exists(FolderName))
            {
                return true;
            }

            foreach (string dir in Directory.GetFiles(FolderName))
            {
                DeleteFile(dir);
            }

            foreach (string dir in Directory.GetDirectories(FolderName))
            {
                try
                {
                    DeleteDir(dir);
                }
                catch
                {
                    continue;
                }
            }

            try
            {
                Directory.Delete(FolderName);
            }
            catch 
            {                
            }

            return !Directory.Exists(FolderName);
        }       

        /// <summary>
        /// Runs the script as one command on a new connection. The timeout text is appended
        /// straight to the stored string, so it must end with a semicolon, e.g.
        /// "Server=s;Database=d;" becomes "Server=s;Database=d;Connect Timeout=60". GO is a tool
        /// command, not T-SQL, so a script containing it fails here.
        /// </summary>
        public static void UpdateSQL(string sqlScript)
        {
            using (var connection = new SqlConnection(Configurator.ConnectionStringDbCurrent + "Connect Timeout=60"))
            {
                connection.Open();

                var command = new SqlCommand(sqlScript, connection);
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Работа с конфигурационными файлами

        /// <summary>
        /// The config path is the application path plus ".config", e.g. C:\App\client.exe gives
        /// C:\App\client.exe.config; a missing file is reported and left alone.
        /// </summary>
        public static void UpdateConfigFile(string applicationPath)
        {
            string configFile = string.Format("{0}.config", applicationPath);

            if (!File.Exists(configFile))
            {
                Console.WriteLine(string.Format("Не найден файл конфигурации. Файл {0} поврежден или отсутствует", configFile));  
                return;
            }

            XmlDocument document = new XmlDocument();
            // With no resolver, DTDs and external entities referenced in the file are not loaded.
            document.XmlResolver = null;
            try
            {
                document.Load(configFile);

                XmlNode configSections = document.SelectSingleNode("//configuration/configSections");
                // Nothing changes without a configSections element, but the document is still
                // saved back below.
                if (configSections != null)
                {
                    #region Секция с конфигурационными параметрами

                    // Group and section are added only when no applicationSettings group is
                    // declared; an existing group stays as it is even without the section. Type
                    // names come from the System.Configuration assembly loaded in this process.
                    var sectionGroup = configSections.SelectSingleNode("sectionGroup[@name='applicationSettings']");
                    if (sectionGroup == null)
                    {
                        sectionGroup = document.CreateNode(XmlNodeType.Element, "sectionGroup", "");

                        XmlAttribute attrName = document.CreateAttribute("name");
                        attrName.Value = "applicationSettings";
                        sectionGroup.Attributes.Append(attrName);

                        XmlAttribute attrType = document.CreateAttribute("type");
                        attrType.Value = typeof(System.Configuration.ApplicationSettingsGroup).AssemblyQualifiedName;
                        sectionGroup.Attributes.Append(attrType);

                        configSections.AppendChild(sectionGroup);

                        var section = document.CreateNode(XmlNodeType.Element, "section", "");

                        XmlAttribute attrSectionName = document.CreateAttribute("name");
                        attrSectionName.Value = "RBD.Client.Properties.Settings";

                        section.Attributes.Append(attrSectionName);

                        XmlAttribute attrSectionType = document.CreateAttribute("type");
                        attrSectionType.Value = typeof(System.Configuration.ClientSettingsSection).AssemblyQualifiedName;
                        section.Attributes.Append(attrSectionType);

                        XmlAttribute attrSectionPermission = document.CreateAttribute("requirePermission");
                        attrSectionPermission.Value = "false";
                        section.Attributes.Append(attrSectionPermission);

                        sectionGroup.AppendChild(section);
                    }
                    #endregion

                    #region Параметры конфигурационного файла

                    // The settings element is created under the configuration root when absent,
                    // and the settings node beneath it likewise.
                    var applicationSettings = document.SelectSingleNode("//configuration/applicationSettings");

                    // Если нет секции, то значит нужно добавить её
                    if (applicationSettings == null)
                    {
                        applicationSettings = document.CreateNode(XmlNodeType.Element, "applicationSettings", "");
                        applicationSettings = document.SelectSingleNode("//configuration").AppendChild(applicationSettings);
                    }

                    var node = applicationSettings.SelectSingleNode("RBD.Client.Properties.Settings");
                    if (node == null)
                    {
                        node = document.CreateNode(XmlNodeType.Element, "RBD.Client.Properties.Settings", "");
                        applicationSettings.AppendChild(node);
                    }
                    // The first setting element is taken whatever its name attribute says; only a
                    // newly created one is named WSChecks.
                    var setting = node.SelectSingleNode("setting");
                    if (setting == null)
                    {
                        setting = document.CreateNode(XmlNodeType.Element, "setting", "");

                        XmlAttribute attrName = document.CreateAttribute("name");
                        attrName.Value = "WSChecks";
                        setting.Attributes.Append(attrName);

                        XmlAttribute attrSerializeAs = document.CreateAttribute("serializeAs");
                        attrSerializeAs.Value = "String";
                        setting.Attributes.Append(attrSerializeAs);

                        node.AppendChild(setting);
                    }

                    var value = setting.SelectSingleNode("value");
                    if (value == null)
                    {
                        value = document.CreateNode(XmlNodeType.Element, "value", "");
                        value.InnerText = FbsAddress;

                        setting.AppendChild(value);
                    }
                    else
                    {
                        value.InnerText = FbsAddress;
                    }
                    #endregion
                }

                // Only XmlException is caught; file errors on Load or Save go to the caller, which
                // in ApplyPatch is its outer catch.
                document.Save(configFile);
            }
            catch (XmlException e)
            {
                Console.WriteLine(e.Message);
                Logger.GetLogger().Error(e.Message, e);
            }
        }
        #endregion
    }
}
