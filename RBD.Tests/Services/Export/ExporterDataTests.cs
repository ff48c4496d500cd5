/*
 * Runs the whole exchange export on a Firebird database built fresh for each test and checks the
 * package it writes. The test creates the database in a unique temp folder through
 * FreshLocalDatabase, inserts the least reference and data rows with plain SQL, starts
 * ActiveRecord on it, loads a key into the container, and exports. The package is then unzipped
 * and deserialized with the container's own services and fed through DeserializedData, and finally
 * the export journal row is checked. SetUp, the test body and TearDown share only the folder
 * field.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Castle.ActiveRecord;
using Castle.DynamicProxy;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Interfaces;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Services.Export
{
    /// <summary>
    /// The exchange export (ExporterData) of an MSU for the region, on a fresh local database, and its package read back
    /// as the import's reader reads it (unpacked, the key and the data files deserialized, filled into the import's source).
    /// </summary>
    [TestFixture]
    public class ExporterDataTests
    {
        /// <summary>The export dialog as the exporter asks it: an MSU exporting for the region, with the default settings.</summary>
        private class ExportViewOfMsuForRegion : IInterceptor
        {
            /// <summary>
            /// Every interface member the exporter calls on the proxy arrives here; only the three
            /// getters below set a ReturnValue, and any other call is left unanswered.
            /// </summary>
            public void Intercept(IInvocation invocation)
            {
                // Getters are matched by their accessor method names, so get_Receiver is the
                // Receiver property.
                if (invocation.Method.Name == "get_Receiver") invocation.ReturnValue = MainTreeType.Region;
                else if (invocation.Method.Name == "get_Sender") invocation.ReturnValue = MainTreeType.Moyo;
                else if (invocation.Method.Name == "get_ExportSettings") invocation.ReturnValue = new ExportSettings();
            }
        }

        /// <summary>
        /// Per-test working folder holding the database file, the export output and the unpacked
        /// package.
        /// </summary>
        private string folder;

        [SetUp]
        public void SetUp()
        {
            // A new Guid per test keeps runs from sharing or reusing a folder.
            folder = Path.Combine(Path.GetTempPath(), "rbd-exporter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TearDown]
        public void TearDown()
        {
            // Pools are cleared before the delete so no pooled connection still holds the database
            // file inside the folder.
            FbConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Test]
        public void AnMsusPackageForTheRegionCarriesTheRegionsKeyItsDataAndThePlanningOfTheChosenExams()
        {
            // Calls Assert.Ignore when Firebird is absent, before any database work is started.
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            // Creates LOCALDB.FDB inside the temp folder, so every run starts from a newly built
            // schema.
            string database = FreshLocalDatabase.Make(folder);
            // Item1 configures ActiveRecord; Item2 is the same connection string, used for the
            // direct SQL below.
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), database);

            // Fresh ids per run; the same values are later compared against the package content
            // and the journal.
            Guid region = Guid.NewGuid(), government = Guid.NewGuid(), area = Guid.NewGuid(), school = Guid.NewGuid(), participant = Guid.NewGuid(), station = Guid.NewGuid();
            using (var connection = new FbConnection(settings.Item2))
            {
                // Reference rows go in before the rows that refer to their codes and ids, all
                // through the provider ahead of ActiveRecord start-up.
                connection.Open();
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
                Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (2, 'Математика')");
                // Two exams of one subject and wave: only exam 5 is chosen for export, so exam 6
                // shows that planning is filtered while the dictionaries are not.
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (5, 1, 1, '27.05.2026', 0, 2)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (6, 1, 1, '29.05.2026', 0, 2)");
                Exec(connection, "INSERT INTO rbd_Areas (AreaID, AreaCode, AreaName, REGION) VALUES (@p0, 1, 'АТЕ', 1)", area);
                // Code 12 has to match the key loaded below and the sender code expected in the
                // package.
                Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p1, 12, 'МСУ 12', '', '', '', '', '', 1, '', CURRENT_TIMESTAMP, 1)", government, region);
                Exec(connection, "INSERT INTO rbd_Schools (SchoolID, TownshipFK, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, government, area);
                // The participant is registered in the school and, in the next insert, assigned to
                // exam 5, giving the journal's participant count of 1.
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, 'Иванов', 'Иван', '1', 1, 1, 1, '11А', CURRENT_TIMESTAMP, 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 5, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), participant);
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, area, government);
                // The station is planned for both exams so the planning file can be seen to carry
                // only the chosen one.
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), station);
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 6, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), station);
            }

            // Registers each concrete ActiveRecord type of the domain assembly that carries
            // ActiveRecordAttribute; abstract types and subclasses without the attribute are left
            // out.
            ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdSchools).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                .ToArray());
            var container = WinsdorContainer.GetContainer;
            // Clears the container's cache so values held from an earlier test are not reused
            // against this new database.
            container.Resolve<CacheDictionary>().Clear();
            // Loads a key for region code 1 and government 12 into the shared IKeyCode; the
            // package's sender is later expected to be this government, and the test stops here if
            // loading fails.
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, region, new GovernmentKeyDto { DtoID = government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));

            var output = Path.Combine(folder, "out");
            // One export item, the government itself, with the single chosen exam and its date.
            var exporter = new ExporterData
            {
                FolderPath = output,
                ExportItems = new IExportObjectId[] { new ExportObjectId(government) },
                ExamIds = new[] { 5 },
                ExamDates = new[] { "27.05.2026" }
            };
            // The proxy has no target, so the interceptor answers the exporter's calls on the
            // view; a new, unstarted BackgroundWorker is passed along.
            var results = exporter.ExportBegin(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IExportView>(new ExportViewOfMsuForRegion()), new BackgroundWorker());
            // One export item gives one result, so Single also checks that nothing more was
            // produced.
            Assert.AreEqual(ExportResult.Succesess, results.Single().ExportResult);

            // Read back as XmlDataExtractor reads a package: unpacked, the receiver's key, then the data files.
            string package = Directory.GetFiles(output, "*.dat").Single(), unpacked = Path.Combine(folder, "unpacked");
            // The import side's own services are used, so file names and format are read exactly
            // as a reader would read them.
            var serializer = container.Resolve<ISerializer>();
            var files = container.Resolve<IFolderService>();
            Assert.IsTrue(container.Resolve<ICompressFiles>().UnZipFiles(package, unpacked));
            var key = serializer.Deserialize<KeyCode>(Path.Combine(unpacked, files.KeyFileName));
            // The key in the package is the region's: code 1, the region id, and IsValnoren set.
            Assert.AreEqual(new object[] { 1, region, true }, new object[] { key.RegionCode, key.Region, key.IsValnoren });

            var sbor = serializer.Deserialize<ExportDataEntity>(Path.Combine(unpacked, files.SborDataFileName));
            var planning = serializer.Deserialize<ExportDataEntity>(Path.Combine(unpacked, files.PlanningDataEntityFileName));
            var dictionary = serializer.Deserialize<ExportDataEntity>(Path.Combine(unpacked, files.DictionaryFileName));
            // The sbor file names the sender as Moyo, with the code 12 as text and the
            // government's id.
            Assert.AreEqual(new object[] { ImportSenderType.Moyo, "12", government }, new object[] { sbor.Sender.SenderType, sbor.Sender.SenderCode, sbor.Sender.MOYOId });

            // The source entry points at the packed .dat file, with the sender taken from the sbor
            // file.
            var deserialized = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), new FileInfo(package), SourceType.File), sbor.Sender);
            // Filled in the order dictionary, sbor, planning; the error list checked next must be
            // empty after all three.
            deserialized.FillDictionaryData(dictionary.Dictionary);
            deserialized.FillSborData(sbor.Sbor);
            deserialized.FillPlanningData(planning.Planning);
            // Messages are compared instead of error objects, so a failure shows their text.
            CollectionAssert.IsEmpty(deserialized.Errors.Select(x => x.Message));
            CollectionAssert.AreEqual(new[] { participant }, deserialized.Data.Participants.Select(x => x.DtoId));
            CollectionAssert.AreEqual(new[] { school }, deserialized.Data.Schools.Select(x => x.DtoId));
            // Only the chosen exam's planning travels; the dictionaries hold every exam.
            CollectionAssert.AreEqual(new[] { 5 }, planning.Planning.StationsExams.Select(x => x.Exam));
            // Both exams inserted above appear in the dictionary file.
            Assert.AreEqual(2, dictionary.Dictionary.Exams.Length);

            // The export leaves exactly one journal row: the package's file name, the government
            // as receiver id, one participant, and Region as receiver type.
            var journal = ActiveRecordBase<ExportJournal>.FindAll().Single();
            Assert.AreEqual(new object[] { Path.GetFileName(package), government, 1, MainTreeType.Region },
                new object[] { journal.ExportFileName, journal.ReceiverId, journal.ParticipantsCount, journal.ReceiverType });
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
