using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework.Config;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;

namespace RBD.Tests.Client.Schema
{
    /// <summary>
    /// The local version's database as the README makes it: 007_RBDClient/db/make-localdb.sh creates a fresh
    /// LOCALDB.FDB from LOCALDB.sql, and ActiveRecord, set up from the client's local.xml, reads every mapped
    /// entity of RBD.Client from it. The file is opened through the Firebird server on 127.0.0.1:3050 here, not
    /// by the embedded engine that local.xml names: that engine can hang the test host (and the server with it)
    /// when the host ends.
    /// </summary>
    [TestFixture]
    public class LocalDatabaseSchemaTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-localdb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void EveryMappedEntityReadsFromAFreshDatabase()
        {
            string clientFolder = FindClientFolder();
            Run("chmod", "777 \"" + folder + "\"");
            Run("sh", "\"" + Path.Combine(clientFolder, "db", "make-localdb.sh") + "\" \"" + Path.Combine(folder, "LOCALDB.FDB") + "\"");

            Type[] types = typeof(RBD.Client.BL.UserKey).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray();
            ActiveRecordStarter.Initialize(LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), Path.Combine(folder, "LOCALDB.FDB")), types);

            var failures = new List<string>();
            foreach (Type type in types)
            {
                // Its table name is longer than Firebird 3's 31 characters, so LOCALDB.sql leaves the table out
                // (see there); the mapping builds, only a query of it fails.
                if (type == typeof(RBD.Client.Domain.RbdParticipantsExamsOnRequestDetail))
                    continue;
                try
                {
                    ActiveRecordMediator.Execute(type, (session, instance) => session.CreateCriteria(type).SetMaxResults(1).List(), null);
                }
                catch (Exception e)
                {
                    while (e.InnerException != null)
                        e = e.InnerException;
                    failures.Add(type.Name + ": " + e.Message);
                }
            }
            CollectionAssert.IsEmpty(failures);
        }

        /// <summary>
        /// The settings of local.xml (the session holder named there is the client's own, not needed to read),
        /// its connection string sent to the server.
        /// </summary>
        private static InPlaceConfigurationSource LocalXmlSettings(string path, string database)
        {
            var document = new XmlDocument();
            document.Load(path);
            var settings = new Dictionary<string, string>();
            foreach (XmlElement add in document.SelectNodes("/activerecord/config/add"))
                settings[add.GetAttribute("key")] = add.GetAttribute("value");
            var connection = new FbConnectionStringBuilder(settings["connection.connection_string"])
            {
                ServerType = FbServerType.Default, DataSource = "127.0.0.1", Port = 3050, Database = database, Password = SysdbaPassword()
            };
            settings["connection.connection_string"] = connection.ConnectionString;
            var source = new InPlaceConfigurationSource();
            source.Add(typeof(ActiveRecordBase), settings);
            return source;
        }

        private static string FindClientFolder()
        {
            if (!File.Exists("/usr/bin/isql-fb"))
                Assert.Ignore("Firebird (firebird3.0-server, firebird3.0-utils) is not installed");
            for (var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory); dir != null; dir = dir.Parent)
            {
                string client = Path.Combine(dir.FullName, "007_RBDClient");
                if (File.Exists(Path.Combine(client, "db", "make-localdb.sh")))
                    return client;
            }
            throw new FileNotFoundException("007_RBDClient/db/make-localdb.sh");
        }

        private static string SysdbaPassword()
        {
            string password = Environment.GetEnvironmentVariable("ISC_PASSWORD");
            if (!string.IsNullOrEmpty(password))
                return password;
            string line = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").First(l => l.StartsWith("ISC_PASSWORD="));
            return line.Substring("ISC_PASSWORD=".Length).Trim('"');
        }

        private static void Run(string file, string arguments)
        {
            var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.AreEqual(0, process.ExitCode, output);
            }
        }
    }
}
