/*
 * Checks the CSV import's first step from files on disk. Each test writes .cs_ files into a fresh
 * temp folder with LINQtoCSV, runs the CSV extractor over the folder through Extract, and inspects
 * the sources it leaves in DataExtractorBase.DataSourceManager. SetUp loads a key for region 1,
 * initializes the wizard managers and sets the sender to CSV, so each file's name prefix is judged
 * against that region. Some tests edit the written lines by hand to get dates and field counts the
 * writer would never produce.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LINQtoCSV;
using NUnit.Framework;
using RBD.Client;
using RBD.Client.BL;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Exchange
{
    /// <summary>
    /// The CSV import's first step ("Выбор папки с файлами CSV"), as ImportSourceSelectorStepPreserner runs it for the
    /// CSV sender: the extractor that DataExtractorFactory gives finds the folder's .cs_ files and reads them (Windows-1251,
    /// '#'-separated [CsvColumn] fields) into one import source; files of another region, with an unknown name or type,
    /// or of planning where the wizard allows none are kept out with the reason.
    /// </summary>
    [TestFixture]
    public class CsvImportTests
    {
        private string folder;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "rbd-csv-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The key of region 1 is what makes 1_ files belong and 2_ files foreign. Load must
            // succeed for any test to mean anything.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Guid.NewGuid(), null)));
            WizardManagers.Initialize();
            // WizardSettings and DataSourceManager are static on DataExtractorBase, so the sender
            // is set again before each test.
            DataExtractorBase.WizardSettings.Sender = ImportSenderType.CSV;
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(folder, true);
        }

        private void Write<T>(string name, params T[] rows)
        {
            // EnforceCsvColumnAttribute writes only the [CsvColumn] fields. With no header line,
            // the first line of each file is its first record, as the line counts in the tests
            // assume.
            new CsvContext().Write(rows, Path.Combine(folder, name), new CsvFileDescription
            {
                TextEncoding = Encoding.GetEncoding(1251), SeparatorChar = '#', FirstLineHasColumnNames = false, EnforceCsvColumnAttribute = true
            });
        }

        private static ParticipantsDto Participant(string surname)
        {
            // Every participant shares the same first name, passport and birthday, so the tests
            // tell them apart by surname or DtoID.
            return new ParticipantsDto
            {
                DtoID = Guid.NewGuid(), Surname = surname, Name = "Иван", SecondName = "Иванович", DocumentSeries = "4510", DocumentNumber = "123456",
                BirthDay = new DateTime(2008, 5, 17), CreateDate = DateTime.Today, UpdateDate = DateTime.Today, SchoolRegistration = Guid.NewGuid(), Study = 1
            };
        }

        /// <summary>The sources after the step: the one of the read files last, the files kept out before it.</summary>
        private WizardDataSourceManager Extract()
        {
            var extractor = DataExtractorFactory.GetDataExtractor(ImportSenderType.CSV);
            // The step must report success as a whole even when some files are kept out.
            Assert.IsTrue(extractor.ExtractDataAndFillDataSource(extractor.FindAllFilesForImport(folder, false)));
            return DataExtractorBase.DataSourceManager;
        }

        [Test]
        public void TheParticipantsOfTheKeysRegionAreReadIntoOneImportSource()
        {
            var ivanov = Participant("Иванов");
            Write("1_participants.cs_", ivanov, Participant("Петров"));

            var source = Extract().DeserializedSources.Single();

            Assert.IsTrue(source.IsValid && !source.IsExcluded);
            // The surnames are ordered before comparing because the read order is not asserted.
            CollectionAssert.AreEqual(new[] { "Иванов", "Петров" }, source.Data.Participants.Select(x => x.Item.Surname).OrderBy(x => x));
            var read = source.Data.Participants.Single(x => x.Item.Surname == "Иванов").Item;
            // Participant sets no Region, so the expected 1 is filled in during reading.
            Assert.AreEqual(new object[] { ivanov.DtoID, ivanov.SchoolRegistration, ivanov.BirthDay, "4510", 1 },
                new object[] { read.DtoID, read.SchoolRegistration, read.BirthDay, read.DocumentSeries, read.Region });
            Assert.IsFalse(source.Data.Participants.Any(x => x.IsBroken));
        }

        [Test]
        public void AParticipantsGiaFormComesBackFromItsCsvLine()
        {
            // The form is what ParticipantsFormatChecker.CheckExamsTestTypeCodes matches the exam registrations against.
            var ivanov = Participant("Иванов");
            // Gia is set only here, to show the field survives the write and read round trip.
            ivanov.Gia = Gia.Gia11;
            Write("1_participants.cs_", ivanov);

            Assert.AreEqual(Gia.Gia11, Extract().DeserializedSources.Single().Data.Participants.Single().Item.Gia);
        }

        [Test]
        public void ADateTypedInRussianIsReadDayFirst()
        {
            Write("1_participants.cs_", Participant("Иванов"));
            var file = Path.Combine(folder, "1_participants.cs_");
            // The writer puts the birthday as month/day/year with a time. The replacement writes a
            // dotted value that must come back with day 2 and month 3.
            File.WriteAllText(file, File.ReadAllText(file, Encoding.GetEncoding(1251)).Replace("05/17/2008 00:00:00", "02.03.2010"), Encoding.GetEncoding(1251));

            Assert.AreEqual(new DateTime(2010, 3, 2), Extract().DeserializedSources.Single().Data.Participants.Single().Item.BirthDay);
        }

        [Test]
        public void FilesOfAnotherRegionOrOfAnUnknownNameOrTypeOrOfPlanningAreKeptOutWithTheReason()
        {
            // The 2_ prefix is another region, the next name has no region prefix, the next names
            // an unknown type, and the last is a planning file the wizard here refuses.
            Write("2_participants.cs_", Participant("Чужой"));
            Write("participants.cs_", Participant("Безрегиона"));
            Write("1_unknown.cs_", Participant("Неизвестный"));
            Write("1_stationsexams.cs_", new StationsExamsDto { DtoID = Guid.NewGuid(), Exam = 5, Station = Guid.NewGuid() });

            var sources = Extract().DeserializedSources;

            // The one source not excluded holds the read files; it is empty here because every
            // file was kept out.
            var kept = sources.Single(x => !x.IsExcluded);
            CollectionAssert.IsEmpty(kept.Data.Participants);
            CollectionAssert.IsEmpty(kept.Data.StationsExams);
            // Each excluded source is keyed by its file name and must carry exactly one error.
            var reasons = sources.Where(x => x.IsExcluded).ToDictionary(x => x.Source.Name, x => x.Errors.Single().Message);
            StringAssert.Contains("принадлежит региону: 2", reasons["2_participants.cs_"]);
            StringAssert.Contains("Неверный формат именования файла", reasons["participants.cs_"]);
            StringAssert.Contains("Не удалось извлечь имя типа: unknown", reasons["1_unknown.cs_"]);
            StringAssert.Contains("Запрет импорта планирования", reasons["1_stationsexams.cs_"]);
        }

        [Test]
        public void ALineWithAWrongFieldCountOrValueIsABrokenRecordNamingItsLine()
        {
            var petrov = Participant("Петров");
            petrov.BirthDay = new DateTime(2009, 6, 18);
            Write("1_participants.cs_", Participant("Иванов"), petrov);
            var lines = File.ReadAllLines(Path.Combine(folder, "1_participants.cs_"), Encoding.GetEncoding(1251));
            Assert.AreEqual(2, lines.Length);
            File.WriteAllLines(Path.Combine(folder, "1_participants.cs_"), new[] { lines[0], "Иванов#Иван", lines[1].Replace("06/18/2009", "13/45/2009") }, Encoding.GetEncoding(1251));

            var participants = Extract().DeserializedSources.Single().Data.Participants;

            // Broken lines stay in the list as records, three in all, each naming its line in
            // ErrorsParsed.
            Assert.AreEqual(3, participants.Count);
            Assert.AreEqual(new[] { false, true, true }, participants.Select(x => x.IsBroken).ToArray());
            StringAssert.Contains("Неверное кол-во столбцов, Строка: 2", participants[1].ErrorsParsed);
            StringAssert.Contains("«Дата рождения»: 13/45/2009", participants[2].ErrorsParsed);
            StringAssert.Contains("Строка: 3", participants[2].ErrorsParsed);
        }
    }
}
