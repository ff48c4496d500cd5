/*
 * Inserts four schools with raw SQL into a fresh local Firebird database that covers each
 * combination the list must tell apart. The combinations are deleted versus live, region 1 versus
 * region 2, and deleted as a school versus deleted with its government. ActiveRecord is then
 * started from the local.xml settings pointed at that database. One session scope performs both
 * removals, and a second scope reads every remaining school.
 */
using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Tests.Forms.Controls
{
    /// <summary>
    /// The restore list of deleted schools (the «Удалённые объекты» node of the schools, DeletedOYPresenter): the
    /// list RbdSchools.FindDeletedObjects gives and the final delete RbdSchools.Remove, on a fresh local database
    /// (make-localdb.sh, through the Firebird server), through ActiveRecord set up from local.xml.
    /// </summary>
    [TestFixture]
    public class DeletedSchoolsTests
    {
        /// <summary>
        /// Temporary folder holding the test database, with a unique name for each test.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-delschools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections are cleared first so that the database file can be deleted with
            // its folder.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheListHoldsTheRegionsSchoolsDeletedAsSchoolsAndRemoveDeletesOnlyThoseOfTheGivenDeleteType()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            Guid deleted = Guid.NewGuid(), live = Guid.NewGuid(), otherRegion = Guid.NewGuid(), deletedWithGovernment = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // Region 1 and deleted as a school: the only row the list is expected to hold.
                AddSchool(connection, deleted, 101, 1, DeleteType.Schools, "Школа 101");
                AddSchool(connection, live, 102, 1, DeleteType.None, "Школа 102");
                AddSchool(connection, otherRegion, 103, 2, DeleteType.Schools, "Школа 103");
                // Region 1 but deleted with its government, so the list leaves it out and a Remove
                // for schools must not touch it.
                AddSchool(connection, deletedWithGovernment, 104, 1, DeleteType.Governments, "Школа 104");
            }

            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdSchools).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            // The list item maps the id, code, name and law address; the address is built as
            // "адрес" plus the code.
            var list = RbdSchools.FindDeletedObjects(1, DeleteType.Schools);
            Assert.AreEqual(new object[] { deleted, 101, "Школа 101", "адрес 101" },
                new object[] { list.Single().Id, list.Single().ItemCode, list.Single().ItemName, list.Single().ItemData });

            // The second scope reads only after this one has been disposed, so both removals have
            // already taken effect by the time the check runs.
            using (new SessionScope())
            {
                // Removing with a delete type the school does not have must leave it in place.
                RbdSchools.Remove(deletedWithGovernment, DeleteType.Schools);
                RbdSchools.Remove(deleted, DeleteType.Schools);
            }
            using (new SessionScope())
            {
                // Only the school deleted as a school is gone; the live, other-region and
                // government-deleted schools stay.
                CollectionAssert.AreEquivalent(new[] { live, otherRegion, deletedWithGovernment },
                    ActiveRecordBase<RbdSchools>.FindAll().Select(x => x.Id).ToArray());
            }
        }

        private static void AddSchool(FbConnection connection, Guid school, int code, int region, DeleteType deleteType, string name)
        {
            // The name fills both SchoolName and ShortName through @p6, and the law address is
            // derived from the code. Government and area get fresh ids, so no two schools share
            // them.
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, ShortName, LawAddress, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, 1, 1, @p6, @p6, @p7, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)",
                school, region, Guid.NewGuid(), code, (int)deleteType, Guid.NewGuid(), name, "адрес " + code);
        }

        private static void Exec(FbConnection connection, string sql, params object[] values)
        {
            using (var command = new FbCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
