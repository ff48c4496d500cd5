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

namespace RBD.Tests
{
    /// <summary>
    /// A fresh local database as the README makes it: 007_RBDClient/db/make-localdb.sh creates LOCALDB.FDB from
    /// LOCALDB.sql through the Firebird server on 127.0.0.1:3050 (user firebird writes the file). The tests that
    /// need it are ignored where Firebird is not installed.
    /// </summary>
    internal static class FreshLocalDatabase
    {
        /// <summary>
        /// 007_RBDClient's folder (the one holding db/make-localdb.sh); ignores the test without Firebird.
        /// </summary>
        public static string FindClientFolder()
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

        /// <summary>
        /// Makes LOCALDB.FDB in the folder (opened to user firebird first) by make-localdb.sh; its path.
        /// </summary>
        public static string Make(string folder)
        {
            string script = Path.Combine(FindClientFolder(), "db", "make-localdb.sh");
            string database = Path.Combine(folder, "LOCALDB.FDB");
            Run("chmod", "777 \"" + folder + "\"");
            Run("sh", "\"" + script + "\" \"" + database + "\"");
            return database;
        }

        /// <summary>
        /// The settings of local.xml (the session holder named there is the client's own, not needed to read)
        /// with its connection string sent to the server; the connection string.
        /// </summary>
        public static Tuple<InPlaceConfigurationSource, string> LocalXmlSettings(string path, string database)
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
            return Tuple.Create(source, connection.ConnectionString);
        }

        /// <summary>
        /// Ends the scopes left on the client's scope stack (ThreadScopeInfo: one static stack), newest first.
        /// </summary>
        public static void EndClientScopes()
        {
            var scopes = WinsdorContainer.GetContainer.Resolve<Castle.ActiveRecord.Framework.IThreadScopeInfo>().CurrentStack;
            try
            {
                while (scopes.Count > 0)
                    ((IDisposable)scopes.Peek()).Dispose();
            }
            finally
            {
                scopes.Clear();
            }
        }

        public static string SysdbaPassword()
        {
            string password = Environment.GetEnvironmentVariable("ISC_PASSWORD");
            if (!string.IsNullOrEmpty(password))
                return password;
            string line = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").First(l => l.StartsWith("ISC_PASSWORD="));
            return line.Substring("ISC_PASSWORD=".Length).Trim('"');
        }

        /// <summary>
        /// Runs the program and asserts that it ends with 0 (its output as the message).
        /// </summary>
        public static void Run(string file, string arguments)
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
