/*
 * Runs the updater executable end to end under Mono and checks what it leaves behind. SetUp gives
 * each test a new temporary root with an app folder holding a copy of the updater and a client exe
 * whose text marks it as old. Tests that need a database build it first with MakeDatabase, then
 * call Run with a mode flag and its arguments. They check the console output, the files in app,
 * and, through Query, the rows in the database in app. MakeDatabase must come before Connection or
 * Query opens that database, since it sets the password they use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using RBD.Client.Updater;

namespace RBD.Tests.Updater
{
    /// <summary>
    /// RBD.Client.Updater as the client starts it: its exe under Mono, in a process of its own (ActiveRecord
    /// starts once a process), from a client folder that holds it and a fresh LOCALDB.FDB made by
    /// 007_RBDClient/db/make-localdb.sh on the Firebird server at 127.0.0.1:3050. MONO_IOMAP lets the
    /// updater's Windows paths (backslashes) through. No RBD.Client runs here, so the restart at the end
    /// of -r and -p reports its error and the run goes on.
    /// </summary>
    [TestFixture]
    public class UpdaterProgramTests
    {
        /// <summary>
        /// The updater's answer when a mode gets too few arguments; tests match it as a substring
        /// because the output holds other text too.
        /// </summary>
        private const string NotAllParameters = "переданы не все параметры";

        private string root;
        private string app;
        private string password;

        /// <summary>
        /// MakeDatabase and Query both open this file, so rows the updater writes are read back
        /// from the folder it runs in.
        /// </summary>
        private string Database { get { return Path.Combine(app, "LOCALDB.FDB"); } }

        // -u and -r open the file named in the connection string; -p takes "localdb.fdb" as the one beside the updater.
        private string Connection(string database)
        {
            // password is assigned only in MakeDatabase, so tests that skip it pass whatever value
            // the field already holds.
            return "DataSource=127.0.0.1;Port=3050;Database=" + database + ";User=SYSDBA;Password=" + password;
        }

        [SetUp]
        public void SetUp()
        {
            // A GUID-named root keeps tests from sharing a database or client files; root is also
            // the updater's working directory and holds packages and patches outside app.
            root = Path.Combine(Path.GetTempPath(), "rbd-updater-" + Guid.NewGuid().ToString("N"));
            app = Path.Combine(root, "app");
            Directory.CreateDirectory(app);
            // The .config file is copied with the assembly when it exists, so the copy reads the
            // same settings.
            string exe = typeof(Helper).Assembly.Location;
            File.Copy(exe, Path.Combine(app, Path.GetFileName(exe)));
            if (File.Exists(exe + ".config"))
                File.Copy(exe + ".config", Path.Combine(app, Path.GetFileName(exe) + ".config"));
            // Its content "old client" lets a test tell whether the updater replaced the file.
            File.WriteAllText(Path.Combine(app, "RBD.Client.exe"), "old client");
        }

        [TearDown]
        public void TearDown()
        {
            // Pools are cleared first so no pooled connection stays attached to the database in
            // the folder being deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(root, true);
        }

        [Test]
        public void NoArguments_PrintsUsage()
        {
            string output = Run();

            StringAssert.Contains("-u [ConnectionStringDbUpdate] [VersionPackagePath]", output);
            StringAssert.Contains("-p [ConnectionStringCurrent] [ApplicationPath] [*.patch path]", output);
        }

        [TestCase("-d")]
        [TestCase("-u")]
        [TestCase("-r")]
        [TestCase("-p")]
        public void TooFewArguments_PrintsMessage(string mode)
        {
            // Each mode gets the single argument "x", fewer than any of the four takes, and each
            // must answer with the same message.
            StringAssert.Contains(NotAllParameters, Run(mode, "x"));
        }

        [Test]
        public void D_IsSwitchedOff()
        {
            // No database is made for -d; only its switched-off message is checked.
            string output = Run("-d", Connection(Database), Path.Combine(app, "RBD.Client.exe"));

            StringAssert.Contains("Закачка через интернет отключена", output);
        }

        [Test]
        public void U_StoresThePackageAsTheNextVersion()
        {
            MakeDatabase();
            string package = Path.Combine(root, "package.zip");
            // The 5000 bytes are compared byte for byte with the stored blob, so the package is
            // stored whole rather than unpacked.
            byte[] bytes = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(package, bytes);

            Run("-u", Connection(Database), package);

            var rows = Query("SELECT VER, PROGRAM FROM rbd_Versions");
            Assert.AreEqual(1, rows.Length);
            // -u is given no version number, yet the row must hold 1806.
            Assert.AreEqual(1806, rows[0][0]);
            CollectionAssert.AreEqual(bytes, (byte[])rows[0][1]);
        }

        [Test]
        public void R_CopiesTheVersionFolderAndWritesTheVersion()
        {
            MakeDatabase();
            string version = Path.Combine(root, "version");
            Directory.CreateDirectory(Path.Combine(version, "Reports"));
            File.WriteAllText(Path.Combine(version, "RBD.Client.exe"), "new client");
            File.WriteAllText(Path.Combine(version, "Reports", "r1.txt"), "report");

            // -r gets the current client path, the new exe's path and the version. The Reports
            // check shows it copies the new exe's whole folder, subfolders included, and leaves
            // exactly one rbd_Versions row.
            Run("-r", Connection(Database), Path.Combine(app, "RBD.Client.exe"), Path.Combine(version, "RBD.Client.exe"), "1810");

            Assert.AreEqual("new client", File.ReadAllText(Path.Combine(app, "RBD.Client.exe")));
            Assert.AreEqual("report", File.ReadAllText(Path.Combine(app, "Reports", "r1.txt")));
            Assert.AreEqual(new object[] { 1810 }, Query("SELECT VER FROM rbd_Versions").Select(r => r[0]).ToArray());
        }

        [Test]
        public void P_RunsScriptsInOrder_StoresVersionAndTemplates_CopiesFiles_UpdatesConfig()
        {
            // The region row supplies the REGION written with the version. The type 0 and type 1
            // templates let the asserts show that the system template is replaced and the user one
            // kept.
            MakeDatabase(
                "INSERT INTO rbd_CurrentRegion(ID, REGION, Name) VALUES (gen_uuid(), 77, 'Регион')",
                "INSERT INTO rbd_SearchTemplates(SearchTemplateId, SearchTemplateType, SearchTemplateName, UpdateDate, MainTreeType, Template) " +
                "VALUES (gen_uuid(), 0, 'old system', CURRENT_TIMESTAMP, 7, x'00')",
                "INSERT INTO rbd_SearchTemplates(SearchTemplateId, SearchTemplateType, SearchTemplateName, UpdateDate, MainTreeType, Template) " +
                "VALUES (gen_uuid(), 1, 'user', CURRENT_TIMESTAMP, 7, x'00')");
            // A config holding only configSections gives the updater a file to add
            // applicationSettings to.
            File.WriteAllText(Path.Combine(app, "RBD.Client.exe.config"), "<configuration><configSections /></configuration>");
            var template = new SearchTemplateContainer
            {
                Id = Guid.NewGuid(), SearchTemplateType = 0, SearchTemplateCode = "S1", SearchTemplateName = "Системный",
                MainTreeType = 7, TemplateValue = new byte[] { 1, 2, 3 }
            };
            // The scripts are encoded in code page 1251, and the Cyrillic text in them must reach
            // the table intact.
            var cp1251 = Encoding.GetEncoding(1251);
            // 002 is zipped before 001, but it inserts into the table 001 creates, so "Первая
            // запись" is read only if scripts run in name order. Each statement ends with ^, and
            // 002 holds two.
            string patch = MakePatch(
                Tuple.Create("version.txt", Encoding.ASCII.GetBytes("1806")),
                Tuple.Create("sql/002_fill.firebird", cp1251.GetBytes(
                    "INSERT INTO test_Patch VALUES (1, 'Первая')^\r\nUPDATE test_Patch SET NAME = NAME || ' запись' WHERE ID = 1^")),
                Tuple.Create("sql/001_create.firebird", cp1251.GetBytes("CREATE TABLE test_Patch (ID INTEGER, NAME VARCHAR(50))^")),
                Tuple.Create("searchTemplates/system.tmpl", Helper.Serialize(new[] { template })),
                Tuple.Create("program/RBD.Client.exe", Encoding.ASCII.GetBytes("new client")),
                Tuple.Create("program/Reports/r1.txt", Encoding.ASCII.GetBytes("report")));

            // "18 05" accepts this patch's 1806, while "17 05" in the next test refuses it.
            Run("-p", Connection("localdb.fdb"), Path.Combine(app, "RBD.Client.exe"), patch, "18 05", "Ege");

            Assert.AreEqual("Первая запись", Query("SELECT NAME FROM test_Patch")[0][0]);
            var version = Query("SELECT VER, REGION FROM rbd_Versions");
            Assert.AreEqual(1, version.Length);
            // VER comes from version.txt and REGION from rbd_CurrentRegion.
            Assert.AreEqual(new object[] { 1806, 77 }, version[0]);
            var templates = Query("SELECT SearchTemplateName, SearchTemplateType FROM rbd_SearchTemplates ORDER BY SearchTemplateType");
            Assert.AreEqual(new[] { "Системный", "user" }, templates.Select(r => r[0]).ToArray());
            Assert.AreEqual("new client", File.ReadAllText(Path.Combine(app, "RBD.Client.exe")));
            Assert.AreEqual("report", File.ReadAllText(Path.Combine(app, "Reports", "r1.txt")));
            var config = new XmlDocument();
            config.Load(Path.Combine(app, "RBD.Client.exe.config"));
            // -p must have written the WSChecks setting under applicationSettings into the bare
            // config.
            Assert.AreEqual("http://10.0.3.1/wschecks.asmx", config.SelectSingleNode(
                "/configuration/applicationSettings/RBD.Client.Properties.Settings/setting[@name='WSChecks']/value").InnerText);
        }

        [Test]
        public void P_RefusesAVersionOutsideTheCompatibleRange()
        {
            MakeDatabase();
            string patch = MakePatch(
                Tuple.Create("version.txt", Encoding.ASCII.GetBytes("1806")),
                Tuple.Create("program/RBD.Client.exe", Encoding.ASCII.GetBytes("new client")));

            string output = Run("-p", Connection("localdb.fdb"), Path.Combine(app, "RBD.Client.exe"), patch, "17 05", "Ege");

            StringAssert.Contains("не совместимы с текущей версией программы", output);
            // After the refusal the database keeps 1805, the version a fresh database holds, and
            // the client file is unchanged.
            Assert.AreEqual(1805, Query("SELECT VER FROM rbd_Versions")[0][0]);
            Assert.AreEqual("old client", File.ReadAllText(Path.Combine(app, "RBD.Client.exe")));
        }

        [Test]
        public void P_RefusesAPatchOlderThanTheClient_BeforeItsTemplates()
        {
            MakeDatabase("INSERT INTO rbd_SearchTemplates(SearchTemplateId, SearchTemplateType, SearchTemplateName, UpdateDate, MainTreeType, Template) " +
                "VALUES (gen_uuid(), 0, 'new system', CURRENT_TIMESTAMP, 7, x'00')");
            var template = new SearchTemplateContainer { Id = Guid.NewGuid(), SearchTemplateName = "old system", MainTreeType = 7, TemplateValue = new byte[] { 1 } };
            string patch = MakePatch(
                Tuple.Create("version.txt", Encoding.ASCII.GetBytes("1804")),
                Tuple.Create("searchTemplates/system.tmpl", Helper.Serialize(new[] { template })),
                Tuple.Create("program/RBD.Client.exe", Encoding.ASCII.GetBytes("older client")));

            // The patch's 1804 is older than the client, so the run must stop before its
            // templates: the newer system template has to survive.
            Run("-p", Connection("localdb.fdb"), Path.Combine(app, "RBD.Client.exe"), patch, "18 05", "Ege");

            Assert.AreEqual("old client", File.ReadAllText(Path.Combine(app, "RBD.Client.exe")));
            Assert.AreEqual(new[] { "new system" }, Query("SELECT SearchTemplateName FROM rbd_SearchTemplates").Select(r => r[0]).ToArray());
        }

        private string Run(params string[] args)
        {
            // Every argument is quoted, so paths with spaces and the "18 05" pair each stay one
            // argument.
            var start = new ProcessStartInfo("mono")
            {
                Arguments = string.Join(" ", new[] { Path.Combine(app, "RBD.Client.Updater.exe") }.Concat(args).Select(Quote)),
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "drive";
            // MONO_PATH lets the updater resolve its dependencies from the test output folder,
            // since only the updater itself is copied into app.
            start.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(typeof(Helper).Assembly.Location);
            // Per-user files the run writes land under root, which TearDown deletes.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(root, "appdata");
            // A UTF-8 locale plus the UTF-8 reader keep Cyrillic messages comparable.
            start.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var process = Process.Start(start))
            {
                // The updater waits for Enter after its messages.
                process.StandardInput.Write("\n\n\n\n");
                process.StandardInput.Close();
                // stderr is read asynchronously while stdout is drained, so neither pipe can fill
                // and stall the process. The result is stdout followed by stderr.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                // The run may take up to two minutes; a longer run fails the test.
                Assert.IsTrue(process.WaitForExit(120000), "the updater did not end");
                return output + error.Result;
            }
        }

        private static string Quote(string arg)
        {
            // Wraps the argument in double quotes and escapes inner quotes with a backslash: a"b
            // becomes "a\"b".
            return "\"" + arg.Replace("\"", "\\\"") + "\"";
        }

        private void MakeDatabase(params string[] statements)
        {
            string script = Path.Combine(FreshLocalDatabase.FindClientFolder(), "db", "make-localdb.sh");
            // The password is read before any connection is opened, because Connection and Query
            // build their strings from it.
            password = FreshLocalDatabase.SysdbaPassword();
            // The server (user firebird) writes the database file.
            Chmod(root);
            Chmod(app);
            // The script creates the database file at Database; the extra statements then run in
            // the order given, on one connection.
            FreshLocalDatabase.Run("sh", Quote(script) + " " + Quote(Database));
            using (var connection = new FbConnection(Connection(Database)))
            {
                connection.Open();
                foreach (string statement in statements)
                    using (var command = new FbCommand(statement, connection))
                        command.ExecuteNonQuery();
            }
        }

        private object[][] Query(string sql)
        {
            using (var connection = new FbConnection(Connection(Database)))
            using (var command = new FbCommand(sql, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        // Strings are trimmed at the end so space-padded CHAR values compare equal
                        // to the expected text; other types pass through unchanged.
                        rows.Add(row.Select(v => v is string ? ((string)v).TrimEnd() : v).ToArray());
                    }
                    return rows.ToArray();
                }
            }
        }

        private string MakePatch(params Tuple<string, byte[]>[] entries)
        {
            // The path is always update.patch in root, so a second call in one test would
            // overwrite the first patch.
            string patch = Path.Combine(root, "update.patch");
            using (var zip = new ZipOutputStream(File.Create(patch)))
            {
                foreach (var entry in entries)
                {
                    // Entries keep the order and paths they are passed in, which is how the
                    // script-order test puts 002 ahead of 001.
                    zip.PutNextEntry(new ZipEntry(entry.Item1));
                    zip.Write(entry.Item2, 0, entry.Item2.Length);
                }
            }
            return patch;
        }

        private static void Chmod(string folder)
        {
            // chmod waits to finish so the folder is writable by every user before the script
            // runs.
            using (var process = Process.Start(new ProcessStartInfo("chmod", "777 " + Quote(folder)) { UseShellExecute = false }))
                process.WaitForExit();
        }
    }
}
