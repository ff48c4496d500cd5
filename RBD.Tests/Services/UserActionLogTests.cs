using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.LogServices;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Services
{
    /// <summary>
    /// The user-action log (network version; its services write only there, so the row is written here through
    /// LogServiceBase as they write it): the row stored in usr_Data is read back by the log's reader.
    /// </summary>
    [TestFixture]
    public class UserActionLogTests : CollectDatabase
    {
        protected override void Fill(FbConnection connection)
        {
        }

        /// <summary>Writes as the log services write.</summary>
        private class LogService : LogServiceBase
        {
            public static UsrData Write(BaseLogEntity entry, UsrDataType type)
            {
                return CreateLogRow(entry, type);
            }
        }

        [Test]
        public void ASeatingEntryWrittenByTheLogIsReadBackByItsReaders()
        {
            var entry = new SeatingAction { CreateDate = new DateTime(2024, 5, 27, 10, 0, 0), Login = "admin", UserName = "Администратор", StationIds = new[] { Guid.NewGuid() }, ExamDate = "2024.05.27", Action = SeatingActionEnum.Create };

            var row = LogService.Write(entry, UsrDataType.Seating);

            var read = (SeatingAction)RbdLogService.Deserialize(UsrData.Find(row.Id).Data, UsrDataType.Seating);
            Assert.AreEqual(entry.ToString(), read.ToString());
            Assert.AreEqual(entry.ToString(), SeatingLogService.GetLogs().Single().ToString());
        }
    }
}
