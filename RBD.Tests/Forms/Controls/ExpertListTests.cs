using System;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP.ExpertExecutor;
using RBD.Client.Forms.FormCommon;

namespace RBD.Tests.Forms.Controls
{
    /// <summary>
    /// The experts card's list (ExpertStandart, as ExpertsCardPresenter pages it for the experts tree's node) on a
    /// fresh local database (make-localdb.sh, through the Firebird server), through ActiveRecord set up from local.xml.
    /// </summary>
    [TestFixture]
    public class ExpertListTests
    {
        /// <summary>
        /// Holds the test's database file and is created anew for every test.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-experts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pooled connections are released before the database's folder is deleted.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void TheListTakesTheRegionsLiveExpertsOfTheNodesMsuOrThoseWithoutSchoolOrOfTheSubjectPageByPage()
        {
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            string database = FreshLocalDatabase.Make(folder);
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            // The entities take their region from the key (BaseGuidKey.Region), as the local database holds the key's region.
            int region = RBD.WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>().RegionCode;
            // The school belongs to government and area. The other school has another government
            // and an area of its own.
            Guid government = Guid.NewGuid(), otherGovernment = Guid.NewGuid(), area = Guid.NewGuid();
            Guid school = Guid.NewGuid(), otherSchool = Guid.NewGuid();
            Guid andreev = Guid.NewGuid(), borisov = Guid.NewGuid(), vasiliev = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                AddSchool(connection, school, 101, government, area, region);
                AddSchool(connection, otherSchool, 102, otherGovernment, Guid.NewGuid(), region);
                // Andreev is at the school with subject 2, Borisov at the other school with
                // subject 7, and Vasiliev has no school. Grigoriev is marked deleted, and Dmitriev
                // belongs to another region.
                AddExpert(connection, andreev, 1, "Андреев", school, 0, region);
                AddExpert(connection, borisov, 2, "Борисов", otherSchool, 0, region);
                AddExpert(connection, vasiliev, 3, "Васильев", null, 0, region);
                AddExpert(connection, Guid.NewGuid(), 4, "Григорьев", school, 1, region);
                AddExpert(connection, Guid.NewGuid(), 5, "Дмитриев", school, 0, region + 1);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, REGION) VALUES (@p0, 2, @p1, @p2)", Guid.NewGuid(), andreev, region);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, REGION) VALUES (@p0, 7, @p1, @p2)", Guid.NewGuid(), borisov, region);
            }
            // Every concrete ActiveRecordBase subclass marked [ActiveRecord] in the domain
            // assembly is registered.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdExperts).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());

            // With Setup(2), the first page holds two of the three live experts of the region.
            var pager = new PagerController();
            pager.Setup(2);
            // As the card's list loads (GetData outside a session scope: each finder in a session of its own).
            CollectionAssert.AreEqual(new[] { andreev, borisov }, new ExpertStandart(region, null, null).Get(pager).Select(x => x.Id).ToArray());
            // The count covers all three matches; the deleted expert and the other region's expert
            // are left out.
            Assert.AreEqual(3, pager.Count);
            // Filtering by government keeps only the experts of that government's school.
            CollectionAssert.AreEqual(new[] { andreev }, new ExpertStandart(region, government, null).Get(pager).Select(x => x.Id).ToArray());
            // Filtering by area works the same way through the school's area.
            CollectionAssert.AreEqual(new[] { andreev }, new ExpertStandart(region, null, area).Get(pager).Select(x => x.Id).ToArray());
            // Guid.Empty as the government selects the experts who have no school.
            CollectionAssert.AreEqual(new[] { vasiliev }, new ExpertStandart(region, Guid.Empty, null).Get(pager).Select(x => x.Id).ToArray());
            // A subject filter keeps only experts linked to that subject.
            CollectionAssert.AreEqual(new[] { borisov }, new ExpertStandart(region, null, null) { Subject = 7 }.Get(pager).Select(x => x.Id).ToArray());
        }

        /// <summary>
        /// A copy of the list's pager on its second page starts on that page.
        /// </summary>
        [Test]
        public void APagerCopiedOnItsSecondPageStartsThere()
        {
            var pager = new PagerController();
            pager.Setup(2);
            // A count of 3 at two per page gives two pages.
            pager.Count = 3;
            pager.GotoNext();

            // Page numbers start at 0, so 1 is the second page, and the copy keeps it.
            Assert.AreEqual(1, new PagerController(pager).PageNumber);
        }

        private static void AddSchool(FbConnection connection, Guid school, int code, Guid government, Guid area, int region)
        {
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, ShortName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate, UpdateDate) VALUES (@p0, @p4, @p1, @p2, 0, @p3, 1, 1, 1, 'Школа', 'Ш', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP)",
                school, government, code, area, region);
        }

        private static void AddExpert(FbConnection connection, Guid expert, int code, string surname, Guid? school, int deleted, int region)
        {
            // A missing school is stored as DBNull, so the SchoolID column is NULL.
            Exec(connection, "INSERT INTO rbd_Experts (ExpertID, ExpertCode, Surname, Name, DocumentNumber, IsDeleted, SchoolID, InConflictCommission, CreateDate, UpdateDate, REGION) VALUES (@p0, @p1, @p2, 'Иван', '1', @p3, @p4, 0, CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, @p5)",
                expert, code, surname, deleted, school.HasValue ? (object)school.Value : DBNull.Value, region);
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
