/*
 * Builds a fresh local Firebird database in a temp folder once for the fixture, seeds reference
 * tables, one government with two schools, eight participants (with duplicates and one deleted)
 * and two exams, then starts ActiveRecord over the client entity types and loads a key code for
 * the region. Most tests go through Found, which sets a SearchTemplate on a
 * ParticipantsSearchControl and lets Search write its query into a ParticipantsFilter whose first
 * page of ids is compared with the seeded Guids. The duplicates, file search and dialog tests
 * drive those classes directly. Rows a test adds (a saved template, exam results) stay for the
 * other tests, since nothing removes them before teardown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Search
{
    /// <summary>
    /// The participant search of the "Поиск" menu on a fresh local database: the search panel's conditions (as a
    /// search template sets them) built into the list's query (ParticipantsSearchControl.Search → ParticipantsFilter),
    /// a saved template applied, the duplicates search (ParticipantQueryDublication, as DublicationExDialog runs it), and
    /// the search dialog scrolling over the sections it opens.
    /// </summary>
    [TestFixture]
    public class ParticipantSearchTests
    {
        /// <summary>
        /// folder holds the database files and is deleted at teardown; connectionString is kept for
        /// tests that insert rows after setup.
        /// </summary>
        private string folder, connectionString;
        private Guid region = Guid.NewGuid(), government = Guid.NewGuid(), schoolA = Guid.NewGuid(), schoolB = Guid.NewGuid();
        /// <summary>
        /// The participant ids are fixed per fixture run so each test can compare found ids with
        /// exactly the rows seeded here.
        /// </summary>
        private Guid petrovA = Guid.NewGuid(), petrovB = Guid.NewGuid(), sidorov = Guid.NewGuid(), petrovaDeleted = Guid.NewGuid(), kuznetsov1 = Guid.NewGuid(), kuznetsov2 = Guid.NewGuid(), ogly1 = Guid.NewGuid(), ogly2 = Guid.NewGuid();

        [OneTimeSetUp]
        public void MakeDatabase()
        {
            // Assert.Ignore in OneTimeSetUp marks every test of the fixture ignored, because the
            // tests build WinForms controls that need a display.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Assert.Ignore("needs a display: run the tests under xvfb-run -a");
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own folder.
            folder = Path.Combine(Path.GetTempPath(), "rbd-search-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Item1 is the ActiveRecord configuration later passed to Initialize; Item2 is the
            // connection string used for all seeding.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), FreshLocalDatabase.Make(folder));
            connectionString = settings.Item2;
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                // REGION = 1 is used on every row seeded here, and the region Guid is the one
                // later loaded into the KeyCode.
                Exec(connection, "INSERT INTO rbd_CurrentRegion (ID, REGION, Name) VALUES (@p0, 1, 'Регион')", region);
                Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
                Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName) VALUES (1, 1, 'РФ')");
                Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
                Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт')");
                Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
                Exec(connection, "INSERT INTO rbdc_SchoolKinds (SchoolKindID, SchoolTypeFK, SchoolKindCode, SchoolKindName) VALUES (1, 1, 1, 'Вид')");
                Exec(connection, "INSERT INTO rbdc_SchoolProperties (SchoolPropertyID, SchoolPropertyCode, SchoolPropertyName) VALUES (1, 1, 'Гос')");
                Exec(connection, "INSERT INTO rbdc_TownTypes (TownTypeID, TownTypeCode, TownTypeName) VALUES (1, 1, 'Город')");
                Exec(connection, "INSERT INTO rbd_Townships (TownshipID, REGION, OCATO, TownshipName) VALUES (1, 1, '45000000', 'Город')");
                Guid area = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Areas (AreaID, AreaCode, AreaName, REGION) VALUES (@p0, 1, 'АТЕ', 1)", area);
                Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p1, 12, 'МСУ 12', '', '', '', '', '', 1, '', CURRENT_TIMESTAMP, 1)", government, region);
                // The two schools differ only in id and code (120 and 121), both under government
                // code 12.
                foreach (var school in new[] { Tuple.Create(schoolA, 120), Tuple.Create(schoolB, 121) })
                    Exec(connection, "INSERT INTO rbd_Schools (SchoolID, TownshipFK, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, 1, @p1, @p2, 0, @p3, 1, 1, 1, 'ОО', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school.Item1, government, school.Item2, area);
                // Petrov is entered twice (same name and passport) in schools A and B; Petrova is deleted.
                Participant(connection, petrovA, "Петров", "Пётр", "Иванович", "123456", 0, schoolA);
                Participant(connection, petrovB, "Петров", "Пётр", "Иванович", "123456", 0, schoolB);
                Participant(connection, sidorov, "Сидоров", "Иван", "Петрович", "654321", 0, schoolA);
                Participant(connection, petrovaDeleted, "Петрова", "Анна", "Ивановна", "111111", (int)DeleteType.Delete, schoolA);
                // Kuznetsov is entered twice in school A only.
                Participant(connection, kuznetsov1, "Кузнецов", "Олег", "Олегович", "222222", 0, schoolA);
                Participant(connection, kuznetsov2, "Кузнецов", "Олег", "Олегович", "222222", 0, schoolA);
                // Ogly, with no patronymic and no document series, is entered twice in school B: empty parts are equal.
                Participant(connection, ogly1, "Оглы", "Али", null, "333333", 0, schoolB, null);
                Participant(connection, ogly2, "Оглы", "Али", null, "333333", 0, schoolB, null);
                // Exam dates here (2027.05.26 for subject 1, 2027.05.29 for subject 2) are the
                // dates Result writes, and all subjects and exams have TestTypeCode 4, which the
                // essay test relies on not being the essay type.
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName, SchemeVersionID) VALUES (1, 1, 'Основной этап', 1)");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode, SchemeVersionID) VALUES (1, 'Русский язык', 4, 1)");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode, SchemeVersionID) VALUES (2, 'Математика', 4, 1)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (101, 1, 1, '2027.05.26', 4, 0, 1)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (102, 2, 1, '2027.05.29', 4, 0, 1)");
            }
            // Registers every concrete ActiveRecordBase subclass in the assembly of RbdSchools
            // that carries ActiveRecordAttribute itself; passing false to IsDefined ignores an
            // attribute inherited from a base class.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdSchools).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            // Clearing the cache before the first search keeps entries from any earlier database
            // in the same process out of these tests.
            WinsdorContainer.GetContainer.Resolve<CacheDictionary>().Clear();
            // Load must succeed, or no test runs against an unloaded key code.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, region, null)));
        }

        [OneTimeTearDown]
        public void TearDown()
        {
            // Pooled connections are closed first so the database files can be deleted; folder is
            // still null when setup was ignored before creating it.
            FbConnection.ClearAllPools();
            if (folder != null) Directory.Delete(folder, true);
        }

        /// <summary>The participant list's executor after the search panel, set to the template, built its query in the scope.</summary>
        private static Guid[] Found(SearchTemplate template, Guid? school)
        {
            // The executor starts as a Search filter scoped to school (null for all); Search fills
            // its query through the TreeParams that carries it.
            var executor = new ParticipantsFilter(1, null, school, FilterType.Search);
            var search = new ParticipantsSearchControl();
            search.BindControl();
            // Bind and clear before setting the template, and Check must pass before Search builds
            // the query.
            search.ClearData();
            search.Template = template;
            Assert.IsTrue(search.Check());
            search.Search(new TreeParams(executor, school));
            // Only the first page is read, so each expected set must fit on it.
            return executor.Get(Page()).Select(x => x.Id).ToArray();
        }

        /// <summary>The list's first page, as its grid sets the pager up.</summary>
        private static PagerController Page()
        {
            var pager = new PagerController();
            pager.Setup(50);
            return pager;
        }

        private static SearchTemplate Fio(string fio)
        {
            // The item addresses a search panel and its field by name: the Fio field of
            // ParticipantSearchPersonalControl.
            return new SearchTemplate { Values = new[] { new SearchTemplateItem { ClassName = "ParticipantSearchPersonalControl", FieldName = "Fio", Value = fio } } };
        }

        [Test]
        public void TheSearchByNameFindsTheLiveParticipantsOnly()
        {
            // Lower case "петров" still finds both Petrovs, and Petrova, whose surname starts the
            // same way, is left out only because she is deleted.
            CollectionAssert.AreEquivalent(new[] { petrovA, petrovB }, Found(Fio("петров"), null));
        }

        [Test]
        public void TheSearchInASchoolFindsItsParticipantsOnly()
        {
            // Scoped to school B, only petrovB remains; his twin petrovA is in school A.
            CollectionAssert.AreEqual(new[] { petrovB }, Found(Fio("Петров"), schoolB));
        }

        [Test]
        public void ASavedTemplateIsAppliedWithTwoWordsInEitherOrder()
        {
            // The template gives the first name before the surname; CreateAndFlush writes the row
            // so GetTemplate can read it back by Id.
            var saved = new RbdSearchTemplatesParticipant
            {
                Id = Guid.NewGuid(), SearchTemplateType = SearchTemplateType.Participant, SearchTemplateCode = "1",
                SearchTemplateName = "Сидоровы", UpdateDate = DateTime.Now, Template = Fio("Иван Сидоров")
            };
            saved.CreateAndFlush();

            var template = new SearchTemplateParticipant().GetTemplate(saved.Id);

            CollectionAssert.AreEqual(new[] { sidorov }, Found(template, null));
        }

        [Test]
        public void AStoredTemplateReadsTheSearchFieldsValuesAndNoOtherType()
        {
            // The values cover string, int, bool, DateTime, int[], short[] and two enums, and each
            // must come back equal; a Version value makes the round trip throw instead.
            var values = new object[] { "Петров", 12, true, new DateTime(2009, 5, 1), new[] { 1, 2 }, new short[] { 3 }, ParticipantSearchTriplet.Yes, SearchEqualType.GEq };
            var read = Reread(new SearchTemplate { Values = values.Select(x => new SearchTemplateItem { ClassName = "c", FieldName = "f", Value = x }).ToArray() });
            CollectionAssert.AreEqual(values, read.Values.Select(x => x.Value));
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Reread(new SearchTemplate { Values = new[] { new SearchTemplateItem { Value = new System.Version(1, 0) } } }));
        }

        /// <summary>The template as a row's stored bytes give it back.</summary>
        private static SearchTemplate Reread(SearchTemplate template)
        {
            // Setting Template fills TemplateValue, and a second row built only from those bytes
            // gives Template back, with no database involved.
            return new RbdSearchTemplatesParticipant { TemplateValue = new RbdSearchTemplatesParticipant { Template = template }.TemplateValue }.Template;
        }

        [Test]
        public void DuplicatesByNameAndDocumentAreTheKeysWithARowInTheScopeAndItsTwinsAnywhere()
        {
            var everywhere = new ParticipantsFilter(1, null, null, FilterType.Doubles);
            // Over all schools the pairs Petrov, Kuznetsov and Ogly are found; Sidorov is alone
            // and deleted Petrova has no twin, so both are excluded.
            everywhere.Query = ParticipantQueryDublication.GetFIODocDublication(new TreeParams(everywhere), false, false);
            CollectionAssert.AreEquivalent(new[] { petrovA, petrovB, kuznetsov1, kuznetsov2, ogly1, ogly2 }, everywhere.Get(Page()).Select(x => x.Id));

            var inSchoolB = new ParticipantsFilter(1, null, schoolB, FilterType.Doubles);
            // In school B: petrovB is in scope and his twin petrovA is listed though in school A,
            // both Oglys are in B, and the Kuznetsov pair, wholly in A, drops out.
            inSchoolB.Query = ParticipantQueryDublication.GetFIODocDublication(new TreeParams(inSchoolB, schoolB), false, false);
            CollectionAssert.AreEquivalent(new[] { petrovA, petrovB, ogly1, ogly2 }, inSchoolB.Get(Page()).Select(x => x.Id));
        }

        /// <summary>
        /// «Повторная сдача» at the values its boxes open with (Russian passed «Да», mathematics «Нет»): the participants
        /// whose processed Russian mark is over 2 and whose every mathematics mark is at most 2 (a single 3 passed).
        /// </summary>
        [Test]
        public void TheReExamSearchFindsTheParticipantsByTheirRussianAndMathematicsMarks()
        {
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                // Each tuple is (participant, Russian mark, mathematics mark): petrovA 4/2
                // matches; sidorov 2/2 fails on Russian; kuznetsov1 4/5 and kuznetsov2 4/3 fail on
                // mathematics, as any mark of 3 or more counts as passed.
                foreach (var result in new[] { Tuple.Create(petrovA, 4, 2), Tuple.Create(sidorov, 2, 2), Tuple.Create(kuznetsov1, 4, 5), Tuple.Create(kuznetsov2, 4, 3) })
                {
                    Result(connection, result.Item1, 1, "2027.05.26", result.Item2);
                    Result(connection, result.Item1, 2, "2027.05.29", result.Item3);
                }
            }
            var reExam = new[] { Tuple.Create("Russ", ParticipantSearchTriplet.Yes), Tuple.Create("Math", ParticipantSearchTriplet.No) };

            CollectionAssert.AreEqual(new[] { petrovA }, Found(new SearchTemplate { Values = reExam.Select(x => new SearchTemplateItem { ClassName = "ParticipantSearchReExamControl", FieldName = x.Item1, Value = x.Item2 }).ToArray() }, null));
        }

        /// <summary>
        /// The file search (FindByCSVExDialog) with more participants found than one IN list takes (Firebird: 1500): the
        /// list shows those of them in the database.
        /// </summary>
        [Test]
        public void TheFileSearchFindsItsParticipantsPastOneInListsLimit()
        {
            var executor = new ParticipantsFilter(1, null, null, FilterType.Participant);
            // 5002 ids in all, of which only petrovA and sidorov exist in the database.
            using (var dialog = new FindByCSVExDialog { ItemsIds = new HashSet<Guid>(Enumerable.Range(0, 5000).Select(x => Guid.NewGuid())) { petrovA, sidorov } })
            {
                // The dialog is never shown: its private _view is set by reflection to a
                // TreeParams over executor, then the private ParticipantExecute is invoked to
                // write the query into executor.
                typeof(FindByCSVExDialog).GetField("_view", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, new TreeParams(executor));
                typeof(FindByCSVExDialog).GetMethod("ParticipantExecute", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
            }
            CollectionAssert.AreEquivalent(new[] { petrovA, sidorov }, executor.Get(Page()).Select(x => x.Id));
        }

        /// <summary>
        /// The essay section at its first method (registered on any chosen essay exam) where there is no essay exam (this
        /// database's are of another test type): nobody is found.
        /// </summary>
        [Test]
        public void TheEssaySearchWithNoEssayExamFindsNobody()
        {
            // SearchType is set to RegistationAnyExams, the first method the summary refers to.
            CollectionAssert.IsEmpty(Found(new SearchTemplate { Values = new[] { new SearchTemplateItem { ClassName = "ParticipantSearchOpusFilter", FieldName = "SearchType", Value = ParticipantSearchOpusType.RegistationAnyExams } } }, null));
        }

        /// <summary>
        /// The search dialog with every «+» section open: the panel is as high as its sections, in a host that scrolls
        /// over all of it (the last sections below the dialog's edge are reached by scrolling).
        /// </summary>
        [Test]
        public void TheSearchDialogScrollsToEverySectionItOpens()
        {
            Func<Control, IEnumerable<Control>> all = null;
            // Declared as null first so the lambda can call itself; it yields each child and then
            // that child's descendants, depth first.
            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            using (var dialog = new ParticipantSearchDialog())
            {
                // Showing the dialog lets layout run, so heights can be compared.
                dialog.Show();
                var search = all(dialog).OfType<ParticipantsSearchControl>().Single();
                // The buttons are collected with ToList before clicking, so clicks that change the
                // control tree do not disturb the enumeration.
                foreach (var button in all(search).OfType<Button>().Where(x => x.Text.StartsWith("+ ")).ToList())
                    button.PerformClick();
                // Pending messages are processed so layout after the clicks is done before heights
                // are read.
                Application.DoEvents();

                Assert.AreEqual(search.SearchPanelsHeight, search.Height);
                // The parent must be a ScrollableControl, or the cast throws; its display
                // rectangle being as high as the panel means the whole panel is reachable by
                // scrolling.
                Assert.AreEqual(search.Height, ((ScrollableControl)search.Parent).DisplayRectangle.Height);
            }
        }

        /// <summary>
        /// Writes one processed test row (ProcessCondition 6) and its mark under the same new
        /// HumanTestID; the date must match the exam's date for the subject.
        /// </summary>
        private static void Result(FbConnection connection, Guid participant, int subject, string date, int mark5)
        {
            var id = Guid.NewGuid();
            Exec(connection, "INSERT INTO res_HumanTests (HumanTestID, ParticipantFK, ExamDate, SubjectCode, ProcessCondition, REGION) VALUES (@p0, @p1, @p2, @p3, 6, 1)", id, participant, date, subject);
            Exec(connection, "INSERT INTO res_Marks (HumanTestID, Mark5, REGION) VALUES (@p0, @p1, 1)", id, mark5);
        }

        private static void Participant(FbConnection connection, Guid id, string surname, string name, string second, string number, int deleteType, Guid school, string series = "4510")
        {
            // Values bind in order @p0 to @p7, with the series last as @p7; (object)x ??
            // DBNull.Value sends SQL NULL for a missing patronymic or series.
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, SecondName, DocumentSeries, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, @p1, @p2, @p3, @p7, @p4, 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, @p5, 1, @p6, CURRENT_TIMESTAMP, 1)",
                id, surname, name, (object)second ?? DBNull.Value, number, deleteType, school, (object)series ?? DBNull.Value);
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
