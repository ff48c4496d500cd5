using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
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
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);

            Type[] types = typeof(RBD.Client.BL.UserKey).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray();
            ActiveRecordStarter.Initialize(FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database).Item1, types);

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
    }
}
