/*
 * Console entry point that dispatches on the first argument to one of four update modes and, for
 * the patch mode, runs the whole client update in ApplyPatch. The -u, -r and -p modes first store
 * their connection string and paths in the static Configurator properties, and only then call the
 * Downloader, Updater and other helpers. ApplyPatch stops the client and unpacks the patch into a
 * temporary folder under the user's application-data directory. It then runs the database scripts,
 * stamps the database version, refreshes search templates and compares the installed and packaged
 * versions. Finally it copies the program files, rewrites the config file and starts the client
 * again, and errors are printed while the console waits for Enter instead of closing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RBD.Client.Updater
{
    internal class Program
    {
        /// <summary>
        /// Printed when a mode gets fewer arguments than it reads; each such case waits for Enter
        /// and returns without doing anything else.
        /// </summary>
        private const string MESSAGE = "Внимание! Для запуска процесса обновления были переданы не все параметры. Обновление невозможно.";
        /// <summary>
        /// Name of the file inside the unpacked patch whose text gives the package version; without
        /// it the new version stays 0.
        /// </summary>
        private const string VersionFileName = "version.txt";

        /// <summary>
        /// Any failure that escapes a mode ends in the catch below, which prints the message and
        /// stack trace and waits for Enter. This includes a non-numeric version for -r, since
        /// Convert.ToInt32 throws FormatException.
        /// </summary>
        private static void Main(string[] args)
        {
            try
            {
                // With no arguments only the usage lines are shown; the ReadLine keeps the console
                // window open.
                if (args.Length == 0)
                {
                    Console.WriteLine("Загрузука обновлений: -d [ConnectionStringCurrent] [ApplicationPath]");
                    Console.WriteLine("Добавление обновлений в БД: -u [ConnectionStringDbUpdate] [VersionPackagePath]");
                    Console.WriteLine("Обновление из импорта: -r [ConnectionStringCurrent] [ApplicationPath] [VersionPath] [Version]");
                    Console.WriteLine("Обновление из импорта: -p [ConnectionStringCurrent] [ApplicationPath] [*.patch path]");

                    Console.ReadLine();
                    return;
                }

                // -d checks for three arguments but then only prints a message; nothing is
                // downloaded or installed.
                if (args[0] == "-d")
                {
                    // ОТКЛЮЧЕНО!
                    if (args.Length < 3)
                    {
                        Console.WriteLine(MESSAGE);
                        Console.ReadLine();
                        return;
                    }
                    
                    Console.WriteLine("Закачка через интернет отключена");
                }
                else if (args[0] == "-u")
                {
                    if (args.Length < 3)
                    {
                        Console.WriteLine(MESSAGE);
                        Console.ReadLine();
                        return;
                    }

                    // args[1] is the connection string of the database that receives the package,
                    // args[2] the package path; further arguments are ignored.
                    Upload(args[1], args[2]);
                }
                else if (args[0] == "-r")
                {
                    if (args.Length < 5)
                    {
                        Console.WriteLine(MESSAGE);
                        Console.ReadLine();
                        return;
                    }

                    // -r needs five arguments: connection string, application path, package path
                    // and an integer version; extra arguments are ignored.
                    InsertImportedVersion(args[1], args[2], args[3], Convert.ToInt32(args[4]));
                }
                else if (args[0] == "-p")
                {
                    if (args.Length < 4)
                    {
                        Console.WriteLine(MESSAGE);
                        Console.ReadLine();
                        return;
                    }

                    // With exactly seven arguments the connection string arrives split in two, so
                    // args[1] and args[2] are joined with nothing between them. In every -p layout
                    // the version string and type come from the last two positions.
                    if (args.Length == 7)
                    {
                        // два параметра соединяются в один вместе
                        string connectionStringDbCurrent = args[1] + args[2];
                        string applicationPath = args[3];
                        string patchFilePath = args[4];
                        string versionString = args[args.Length - 2];
                        string versionType = args[args.Length - 1];

                        ApplyPatch(connectionStringDbCurrent, applicationPath, patchFilePath, versionString, versionType);
                    }
                    else
                    {
                        // For any other count of at least four, the value read into
                        // applicationPath (args[1]) is passed in ApplyPatch's
                        // connectionStringDbCurrent position, and connectionStringDbCurrent
                        // (args[2]) in its applicationPath position. So args[1] acts as the
                        // connection string and args[2] as the application path. With four
                        // arguments the version string and type are args[2] and args[3].
                        string applicationPath = args[1];
                        string connectionStringDbCurrent = args[2];
                        string patchFilePath = args[3];
                        string versionString = args[args.Length - 2];
                        string versionType = args[args.Length - 1];

                        // With eight arguments args[4] replaces args[2], becoming the application
                        // path ApplyPatch receives, and args[5] becomes the patch file; args[2]
                        // and args[3] are then unused.
                        if (args.Length == 8)
                        {
                            connectionStringDbCurrent = args[4];
                            patchFilePath = args[5];
                        }

                        ApplyPatch(applicationPath, connectionStringDbCurrent, patchFilePath, versionString, versionType);
                    }
                } 
            }
            catch (Exception e)
            {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + e.Message + "\n\n" + e.StackTrace);
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Registers a new package under a version one higher than what
        /// Downloader.GetCurrentLocalVersion returns for the configured database, e.g. 41 becomes
        /// 42. That number is passed with the package path to Downloader.UpdateVersionInDb.
        /// </summary>
        private static void Upload(string connectionStringToUpdate, string versionPackagePath)
        {
            // Set first, ahead of both Downloader calls.
            Configurator.ConnectionStringDbCurrent = connectionStringToUpdate;
            int newVersion = Downloader.GetCurrentLocalVersion() + 1;
            Console.WriteLine("Новая версия приложения: " + newVersion);
            Console.WriteLine("Начинается процесс загрузки обновления в БД");

            Downloader.UpdateVersionInDb(versionPackagePath, newVersion, true);
        }

        /// <summary>
        /// Fills the Configurator properties that Updater.UploadLocal reads (version, package path,
        /// application directory) and hands over to it; the version comes from the command line,
        /// not from the package.
        /// </summary>
        private static void InsertImportedVersion(string connectionStringCurrent, string applicationPath, string versionPath, int version)
        {
            Configurator.ConnectionStringDbCurrent = connectionStringCurrent;
            // Commas are stripped from both paths, e.g. "C:\App\client.exe," becomes
            // "C:\App\client.exe". The FileInfo below uses the stripped application path.
            Configurator.ApplicationPath = applicationPath.Replace(",", "");
            Configurator.VersionPackagePath = versionPath.Replace(",", "");
            Configurator.LastVersion = version;
            // Directory and file name are split out of the cleaned application path, e.g.
            // C:\App\client.exe gives C:\App and client.exe.
            FileInfo file = new FileInfo(Configurator.ApplicationPath);
            Configurator.ApplicationDirectory = file.Directory.FullName;
            Configurator.ApplicationFileName = file.Name;
            Updater.UploadLocal();
        }

        private static void ApplyPatch(string connectionStringDbCurrent,
            string applicationPath,
            string patchFilePath,
            string versionString,
            string versionType)
        {
            // Only one trailing comma is removed: "C:\App\client.exe," becomes
            // "C:\App\client.exe", while "a.exe,," keeps one comma.
            if (applicationPath.EndsWith(","))
            {
                applicationPath = applicationPath.Substring(0, applicationPath.LastIndexOf(","));
            }
            Configurator.ApplicationPath = applicationPath;
            FileInfo applicationFileInfo = new FileInfo(applicationPath);
            DirectoryInfo applicationDirectory = applicationFileInfo.Directory;

            // An empty string stands for a missing application directory; the local
            // applicationDirectory object is still what the copy step checks later.
            Configurator.ApplicationDirectory = applicationDirectory.Exists ? applicationDirectory.FullName : "";

            // A case-insensitive match on localdb.fdb selects the local branch (*.firebird
            // scripts, date repair, IMPORTED cleanup); any other string is treated as a SQL Server
            // connection string.
            bool isLocal = connectionStringDbCurrent.ToLower().Contains("localdb.fdb");

            if (!isLocal)
            {
                // The builder parses the string and throws on an unknown keyword, which lands in
                // Main's catch. Without a user ID, Windows authentication is switched on, and the
                // rebuilt string replaces the one passed in.
                var cnsb = new SqlConnectionStringBuilder(connectionStringDbCurrent);

                if (string.IsNullOrEmpty(cnsb.UserID))
                {
                    cnsb.IntegratedSecurity = true;
                }

                connectionStringDbCurrent = cnsb.ConnectionString;
            }
                             
            Configurator.ConnectionStringDbCurrent = connectionStringDbCurrent;

            // Logger.Initialize has to run before GetLogger, and it runs only after the connection
            // string is stored in Configurator.
            Logger.Initialize();
            var logger = Logger.GetLogger();
            logger.Warn("versionString: " + versionString);
            logger.Warn("versionType: " + versionType);

            // Проверяем совместимость обновления
            if (!VersionCompatibility.IsCompatibility(versionString, versionType))
            {
                // An incompatible package ends here, before the temporary folder is touched: the
                // user confirms with Enter and the client is started again.
                Console.WriteLine("\n" + 
                    "ВНИМАНИЕ! Файлы с обновлениями не совместимы с текущей версией программы.\n" + 
                    "Обновление невозможно!\n");
                Console.ReadLine();
                WindowsPrecessHelper.RunTORNETORClientPocess();

                return;
            }

            // Fixed temp location under the roaming application-data folder. Any folder left there
            // is deleted with its contents and created afresh, so files from an earlier patch
            // cannot mix with this one.
            string tempFolderPath = string.Format(@"{0}\TORNETOR\TempPatch\", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            logger.Debug("tempFolderPath: " + tempFolderPath);
            logger.Debug("applicationPath: " + applicationPath);
            logger.Debug("patchFilePath: " + patchFilePath);

            var tempPatchDirectory = new DirectoryInfo(tempFolderPath);
            if (tempPatchDirectory.Exists)
            {
                tempPatchDirectory.Delete(true);
            }

            if (!tempPatchDirectory.Exists)
            {
                tempPatchDirectory.Create();
            }

            // The finally block runs on every exit from this try, including the early returns
            // after a database error, a newer installed version or missing program files. It
            // removes the temporary folder when that folder is reported to exist.
            try
            {
                Console.WriteLine("\n" + "ОБНОВЛЕНИЕ ПРОГРАММЫ" + "\n\n");
                logger.Info("Обновление ПРОГРАММЫ");

                // The client is stopped before configuration is initialised and before any script
                // runs or file is copied, so its files are not held open during the copy.
                WindowsPrecessHelper.KillTORNETORClientPocess();

                Console.WriteLine("\t\t- Основное приложение было успешно закрыто\n");
                logger.Info("Основное приложение закрыто");

                // Инициализируем конфигурацию приложения
                Initializer.Init(isLocal ? "local" : "net", connectionStringDbCurrent);

                // Распаковываем патч
                string destinationFolderPath = tempPatchDirectory.FullName;

                // The steps below look in this folder for version.txt and the sql, searchTemplates
                // and program subfolders.
                Downloader.UnZipFiles(patchFilePath, destinationFolderPath);

                // Both '.' and ',' become the current culture's decimal separator, so "18.05" and
                // "18,05" both parse as 18.05 under any locale; the client's "18 05" loses its space
                // and reads as 1805, as version.txt's numbers do.
                versionString = versionString.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                versionString = versionString.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                // A version string that does not parse leaves currentVersion at 0, so any package
                // versioned 0 or higher counts as new.
                double currentVersion;
                double.TryParse(versionString.Replace(" ", string.Empty), out currentVersion);

                // Stays 0 when version.txt is missing or does not parse. With an installed 18.05
                // the run then stops at the newer-version check after the database step, and
                // templates are skipped.
                double newVersion = 0;

                var versionInfoFile = new FileInfo(Path.Combine(destinationFolderPath, VersionFileName));
                if (versionInfoFile.Exists)
                {
                    using (StreamReader sr = versionInfoFile.OpenText())
                    {
                        string newVersionString = sr.ReadToEnd();
                        newVersionString = newVersionString.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        newVersionString = newVersionString.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                        double.TryParse(newVersionString, out newVersion);
                    }
                }

                //  Обновление БД
                Console.WriteLine("\t" + "+" + " Обновление БД");
                DirectoryInfo diSql = new DirectoryInfo(Path.Combine(destinationFolderPath, "sql"));
                // The version is truncated for both the script decision and the stored database
                // version, e.g. 18.05 becomes 18. Helper.IsUpdateNeeded decides from the unpacked
                // folder and that number whether scripts run.
                bool updateNeeded = Helper.IsUpdateNeeded(destinationFolderPath, (int)newVersion);

                // Сначала обновляется структура БД
                if (diSql.Exists)
                {
                    try
                    {
                        if (updateNeeded)
                        {
                            // Files run one at a time in name order by the default string
                            // comparison, so "10.sql" sorts before "2.sql" and numbers need
                            // padding such as "02.sql".
                            var files = new DirectoryInfo(diSql.FullName).GetFiles(isLocal ? "*.firebird" : "*.sql");

                            foreach (var file in files.OrderBy((c) => c.Name))
                            {
                                if (file.Exists)
                                {
                                    Console.WriteLine("Update file: {0}", file.Name);
                                    logger.Warn("Update file: " + file.Name);

                                    // Each script is decoded as Windows-1251 (Cyrillic) text, and
                                    // the whole file goes to CastleActiveRecord.ExecuteNativeSql
                                    // as one query.
                                    using (var sr = new StreamReader(file.Open(FileMode.Open), System.Text.Encoding.GetEncoding(1251)))
                                    {
                                        string query = sr.ReadToEnd();

                                        CastleActiveRecord.ExecuteNativeSql(query, isLocal);
                                    }
                                }
                            }

                            // Only a local database gets the date repair, once after all scripts.
                            if (isLocal)
                            {
                                CastleActiveRecord.UpdateIncorrectDates();
                            }
                            logger.Error("Скрипты выполнены!");
                        }

                        logger.Warn("Текущая версия БД: " + CastleActiveRecord.GetCurrentDbVersion().ToString());
                        // The database version is stamped with the package version whether or not
                        // scripts ran.
                        CastleActiveRecord.UpdateSqlVersion(isLocal, (int)newVersion);

                        logger.Error("База данных обновлена!");
                    }
                    catch (Exception e)
                    {
                        // A failure in scripts or version stamping stops the update before
                        // templates and program files. The finally still removes the temp folder,
                        // but the client stopped earlier is not started again.
                        Console.WriteLine("\t" + "+" + " Обновление БД прошло с ошибкой");
                        Console.WriteLine("Ошибка SQL: " + e.Message);

                        if (e.InnerException != null)
                            Console.WriteLine("Ошибка SQL: " + e.InnerException.Message);

                        logger.Error("Ошибка Updater", e);
                        Console.ReadLine();
                        return;
                    }
                }
                else
                {
                    try
                    {
                        // Without an sql folder only the version is stamped.
                        CastleActiveRecord.UpdateSqlVersion(isLocal, (int)newVersion);

                        logger.Error("База данных обновлена!");
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("\t" + "+" + " Обновление БД прошло с ошибкой");
                        Console.WriteLine("Ошибка SQL: " + e.Message);

                        if (e.InnerException != null)
                            Console.WriteLine("Ошибка SQL: " + e.InnerException.Message);

                        logger.Error("Ошибка Updater", e);
                        Console.ReadLine();
                        return;
                    }
                }

                //  Обновление шаблонов
                Console.WriteLine("\t" + "+" + " Обновление шаблонов поиска");
                DirectoryInfo diSearchTemplates = new DirectoryInfo(Path.Combine(destinationFolderPath, "searchTemplates"));
                // Templates apply only when the installed version is not newer than the package,
                // e.g. 18.05 against a package of 18 skips them.
                if (diSearchTemplates.Exists && currentVersion <= newVersion)
                {
                    FileInfo[] files = diSearchTemplates.GetFiles("*.tmpl");

                    if (files.Length > 0)
                    {
                        SearchTemplateContainer[] containers = null;

                        foreach (FileInfo fileInfo in files)
                        {
                            // Each file is read whole into a buffer. A file that
                            // Helper.Deserialize turns into null is skipped; the others go to
                            // SearchTemplateHelper.UpdateSearchTemplate in the order GetFiles
                            // returns them.
                            using (Stream stream = fileInfo.Open(FileMode.Open))
                            {
                                int length = (int)stream.Length;

                                byte[] buffer = new byte[length];
                                stream.Read(buffer, 0, length);

                                containers = Helper.Deserialize(buffer);

                                if (containers != null)
                                {
                                    SearchTemplateHelper.UpdateSearchTemplate(containers);
                                }
                            }
                        }
                    }
                }

                Console.WriteLine("\t" + "+" + " Текущая версия приложения: " + currentVersion);
                logger.Warn("Текущая версия приложения: " + currentVersion);

                Console.WriteLine("\t" + "+" + " Новая версия приложения: " + newVersion);
                logger.Warn("Новая версия приложения: " + newVersion);

                // Only a strictly newer installed version stops here, so equal versions copy the
                // files again. Database scripts have already been applied at this point (the
                // database's own version decides them); an older package's templates are not.
                if (currentVersion > newVersion)
                {
                    Console.WriteLine("\n" + "ВНИМАНИЕ! Текущая версия клиента не требует обновлений!" + "\n");
                    Console.WriteLine("Для продолжения нажмите ENTER...");
                    Console.ReadLine();
                    WindowsPrecessHelper.RunTORNETORClientPocess();

                    return;
                }

                // Проверяем условия для обновления
                Console.WriteLine("\t" + "+" + " Обновление программы");

                DirectoryInfo diProgram = new DirectoryInfo(Path.Combine(destinationFolderPath, "program"));

                // If the directory derived from the application path or the unpacked program
                // folder is missing, the run stops after printing the program folder's path, and
                // the client is not restarted.
                if (!applicationDirectory.Exists || !diProgram.Exists)
                {
                    Console.WriteLine(
                        "\n" + "ВНИМАНИЕ! Файлы с обновлениями повреждены или отсутствуют." + "\n" + 
                        "Обновление невозможно!" + "\n");
                    Console.WriteLine(diProgram.FullName);
                    Console.ReadLine();
                    return;
                }

                // Program files are copied into the application directory first, then the config
                // next to the executable is updated.
                Updater.UpdateFiles(diProgram, applicationDirectory);
                Updater.UpdateConfigFile(applicationPath);

                // Only a package whose version truncates to 401, on a local database, removes the
                // IMPORTED folder from the application directory; e.g. 401.9 does, 402 does not.
                if ((int)newVersion == 401)
                {
                    if (isLocal)
                    {
                        string folder = Path.Combine(applicationDirectory.FullName, "IMPORTED");
                        Updater.DeleteDir(folder);
                    }
                }

                logger.Warn("Файлы скопированы");

                // Besides this success path, the client is restarted only at the compatibility and
                // newer-version exits above.
                WindowsPrecessHelper.RunTORNETORClientPocess();
                logger.Info("Приложение запущено");
                logger.Warn("Обновление прошло успешно!");
            }
            catch (Exception e)
            {
                // Errors in steps without their own catch (unzip, copy, config, restart) are
                // printed and logged here, and the finally then removes the temp folder.
                Console.WriteLine("\n\nПроизошла ошибка!\n" + e.Message + "\n" + e.StackTrace);
                logger.Error("Ошибка Updater", e);
                Console.ReadLine();
            }
            finally
            {
                if (tempPatchDirectory.Exists)
                {
                    tempPatchDirectory.Delete(true);
                }
            }
        }
    }
}
