using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Reporting.IntegrityControl;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.Start
{
    /// <summary>
    /// The database version check (the integrity screen's, the network version's pre-start warning) on a fresh
    /// local database: its version and the client's AssemblyRBDVersion match.
    /// </summary>
    [TestFixture]
    public class DatabaseVersionTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
        }

        [Test]
        public void AFreshDatabaseHasTheClientsVersion()
        {
            bool hasError;
            Assert.AreEqual("Версия БД и клиента соответствуют.", DbVersionCheck.Check(out hasError));
            Assert.IsFalse(hasError);
        }
    }
}
