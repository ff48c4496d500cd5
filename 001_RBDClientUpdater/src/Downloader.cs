/*
 * Records a program version in a database table and reads it back, choosing SQL Server or Firebird
 * by whether the current connection string mentions "localdb.fdb". It also extracts a zip package
 * into a folder. UpdateVersionInDb replaces every row of the versions table with one new row
 * inside a transaction, optionally storing the package bytes, and GetCurrentLocalVersion reads the
 * highest stored version. Both database methods catch every exception, print it and wait for Enter
 * instead of rethrowing. UnZipFiles streams entries to disk in 4096-byte chunks, skipping names
 * containing ".ini" and paths resolving outside the output folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;

namespace RBD.Client.Updater
{
    class Downloader
    {
        /// <summary>
        /// Buffer size used when copying each zip entry to its output file.
        /// </summary>
        private const int Chank = 4096;

        /// <summary>
        /// Stores only the version number, with an empty byte array as the package.
        /// </summary>
        public static void UpdateVersionInDb(int version)
        {
            UpdateVersionInDb(null, version, false);
        }

        /// <summary>
        /// Метод обновления локальной версии до загруженной версии
        /// </summary>
        /// <param name="versionPackagePath">Пркт к файлу с локальной версией - если пустой, то файл не грузим в БД</param>
        /// <param name="withFile">ManagerRBD - true, REGW - false</param>
        public static void UpdateVersionInDb(string versionPackagePath, int version, bool withFile)
        {
            try {
                Console.WriteLine("\t+ Обновление базы данных");

                // Starts empty, so the stored package is an empty blob when no path is given, even
                // if withFile is true.
                byte[] file = new byte[] { };
                if (!string.IsNullOrEmpty(versionPackagePath)) {
                    // FileMode.Open throws if the file is missing; the exception lands in the
                    // catch below and nothing is written to the database.
                    using (FileStream fs = new FileStream(versionPackagePath, FileMode.Open)) {
                        file = new byte[fs.Length];
                        fs.Read(file, 0, (int)fs.Length);
                    }
                }

                // Lower-casing makes the match case-insensitive, so "C:\Data\LocalDB.FDB" selects
                // Firebird and any other string selects SQL Server.
                bool isLocalVersion = Configurator.ConnectionStringDbCurrent.ToLower().Contains("localdb.fdb");

                if (!isLocalVersion) {
                    using (var con = new SqlConnection(Configurator.ConnectionStringDbCurrent)) {
                        con.Open();

                        // Delete and insert share one transaction, so the table ends with exactly
                        // one row; if the insert throws, disposing without Commit leaves the old
                        // rows in place.
                        using (var tx = con.BeginTransaction()) {
                            var cmd = new SqlCommand("DELETE FROM rbd_Versions", con, tx);
                            cmd.ExecuteNonQuery();
                            cmd = new SqlCommand("INSERT INTO rbd_Versions(Id, Ver, Program) VALUES (@Id, @Ver, @Prog)", con, tx);
                            cmd.Parameters.AddWithValue("@Id", Guid.NewGuid());
                            cmd.Parameters.AddWithValue("@Ver", version);
                            // The file bytes are stored only when withFile is true; otherwise an
                            // empty blob is written.
                            cmd.Parameters.AddWithValue("@Prog", withFile ? file : new byte[] {});
                            cmd.ExecuteNonQuery();
                            tx.Commit();
                        }
                    }
                }
                else {
                    using (var con = new FbConnection(Configurator.ConnectionStringDbCurrent)) {
                        con.Open();

                        using (var tx = con.BeginTransaction()) {
                            // Same delete-then-insert sequence as the SQL Server branch, with
                            // upper-case names.
                            var cmd = new FbCommand("DELETE FROM RBD_VERSIONS", con, tx);
                            cmd.ExecuteNonQuery();
                            cmd = new FbCommand("INSERT INTO RBD_VERSIONS(ID, VER, PROGRAM) VALUES (@ID, @VER, @PROG)", con, tx);
                            cmd.Parameters.AddWithValue("@ID", Guid.NewGuid());
                            cmd.Parameters.AddWithValue("@VER", version);
                            cmd.Parameters.AddWithValue("@PROG", withFile ? file : new byte[] { });
                            cmd.ExecuteNonQuery();
                            tx.Commit();
                        }
                    }
                }

                Console.WriteLine("\t\t- База данных успешено обновлена\n");
            }
            catch (Exception ex) {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + ex.Message + "\n\n" + ex.StackTrace);
                // Waits for Enter so the message stays visible; callers see no exception and
                // cannot tell the update failed.
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Возвращает версию БД
        /// </summary>
        public static int GetCurrentLocalVersion()
        {
            // Stays -1 only when an exception is thrown before TryParse runs.
            int version = -1;
            try {
                bool isLocalVersion = Configurator.ConnectionStringDbCurrent.ToLower().Contains("localdb.fdb");

                if (!isLocalVersion) {
                    using (var con = new SqlConnection(Configurator.ConnectionStringDbCurrent)) {
                        var cmd = new SqlCommand(string.Format("SELECT MAX(VER) FROM RBD_VERSIONS"), con);
                        con.Open();
                        // On an empty table MAX returns NULL, ExecuteScalar gives DBNull whose
                        // text is empty, and TryParse fails and sets version to 0, so 0 means no
                        // rows and -1 means an error.
                        int.TryParse(cmd.ExecuteScalar().ToString(), out version);
                    }
                }
                else {
                    using (var con = new FbConnection(Configurator.ConnectionStringDbCurrent)) {
                        var cmd = new FbCommand(string.Format("SELECT MAX(VER) FROM RBD_VERSIONS"), con);
                        con.Open();
                        int.TryParse(cmd.ExecuteScalar().ToString(), out version);
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + ex.Message + "\n\n" + ex.StackTrace);
                Console.ReadLine();
            }
            return version;
        }

        /// <summary>
        /// Returns -1 on every call.
        /// </summary>
        public static double GetCurrentAssemblyVersion()
        {
            double res = -1;
            return res;
        }

        private static string GetTempDirectory()
        {
            // A random name under the system temp folder gives a new directory per call.
            string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            return tempPath;
        }

        #region ++++=Zip=++++

        public static void UnZipFiles(string zipPathAndFile, string outputFolder)
        {
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile))) {

                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null) {
                    // Every entry targets the same output folder; any subfolders come from the
                    // entry name.
                    string directoryName = outputFolder;

                    string fileName = Path.GetFileName(theEntry.Name);

                    // создать каталог
                    if (directoryName != "") {
                        Directory.CreateDirectory(directoryName);
                    }

                    // Directory entries have an empty file name and are skipped; any name
                    // containing ".ini" anywhere, such as "app.ini.bak", is skipped too.
                    if (fileName != String.Empty && theEntry.Name.IndexOf(".ini") < 0) {
                        string fullPath = directoryName + "\\" + theEntry.Name;
                        // Drops a space after a backslash, so "C:\out\ app.exe" becomes
                        // "C:\out\app.exe".
                        fullPath = fullPath.Replace("\\ ", "\\");
                        // An entry like "..\x.dll" resolves outside the folder and is skipped
                        // without any message.
                        if (!IsInsideFolder(directoryName, fullPath)) {
                            continue;
                        }
                        string fullDirPath = Path.GetDirectoryName(fullPath);
                        if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                        // An existing file is deleted first, so the entry replaces it.
                        if (File.Exists(fullPath)) File.Delete(fullPath);

                        using (FileStream streamWriter = File.Create(fullPath)) {
                            int size = Chank;
                            byte[] data = new byte[Chank];
                            while (true) {
                                // ZipInputStream.Read returns 0 at the end of the current entry,
                                // which ends the loop.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0) {
                                    streamWriter.Write(data, 0, size);
                                }
                                else {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool IsInsideFolder(string folder, string path)
        {
            // The trailing separator stops "C:\out2\a.dll" from matching base "C:\out", since the
            // base becomes "C:\out\".
            string basePath = Path.GetFullPath(folder + "\\");
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
