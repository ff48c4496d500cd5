/*
 * Exercises the checks and corrections the import runs on records before loading a package. The
 * FormatCheckerHelper extension methods run on plain arrays of ImportEntity, and each test asserts
 * the IsBroken, IsCryticalFormat and ErrorsParsed values they leave. Wizard-level checks and
 * corrections work on an ImportDataSource, and some of them read it through a static
 * DataSourceManager. Those tests call WizardManagers.Initialize and assign the source first.
 * Static settings such as the data source and WizardSettings.Sender stay set after a test ends.
 * Further tests cover DeleteType, DTO conversion, duplicate hashing, reading a zipped areas XML,
 * and mapping a CSV file name to a DTO type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NUnit.Framework;
using RBD.Client;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.Executors.Correctors.DuplicatesLogic;
using RBD.Client.Services.Import.Extractors;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using Tuple2 = RBD.Client.Common.Entity.Tuple<System.Guid, string>;
using TupleInt = RBD.Client.Common.Entity.Tuple<System.Guid, int>;

namespace RBD.Tests.Client.Import
{
    /// <summary>
    /// Format checks of imported records (FormatCheckerHelper) that the import wizard's validators
    /// run before a package is loaded, and the CSV file name to collection mapping.
    /// </summary>
    [TestFixture]
    public class ImportFormatChecksTests
    {
        /// <summary>
        /// Builds an area with a fresh id and only the code, name and phones set, so each check
        /// below reads one field of its own.
        /// </summary>
        private static ImportEntity<AreasDto> Area(int code, string name, string phones)
        {
            return new ImportEntity<AreasDto>(new AreasDto { DtoID = Guid.NewGuid(), AreaCode = code, AreaName = name, Phones = phones });
        }

        [Test]
        public void AnAreaWithBadFieldsIsKeptOutOfTheImportWithTheReasons()
        {
            var good = Area(12, "Центральный", "+7(495)123-45-67");
            var bad = Area(1000, "", "123");
            var areas = new[] { good, bad };

            // The range 0..999 is inclusive (see RangeBoundsAreAllowed), so 1000 fails by one. The
            // selector pairs each value with its entity id so the error lands on that entity.
            areas.CheckInt(c => new TupleInt { X1 = c.DtoId, X2 = c.Item.AreaCode }, 0, 999, "Код АТЕ");
            // The true flag makes the name mandatory, so the empty name of the bad area gives the
            // "Не заполнено обязательное поле" message asserted below.
            areas.CheckChars32(c => new Tuple2 { X1 = c.DtoId, X2 = c.Item.AreaName }, 255, true, "Наименование АТЕ");
            // The phone is optional here, so only a filled value that fails the format check
            // counts: "123" fails and "+7(495)123-45-67" passes.
            areas.CheckPhone(c => new Tuple2 { X1 = c.DtoId, X2 = c.Item.Phones }, 80, false, "Телефон");

            Assert.IsFalse(good.IsBroken);
            Assert.IsFalse(good.IsCryticalFormat);
            Assert.IsTrue(bad.IsBroken);
            Assert.IsTrue(bad.IsCryticalFormat);
            // All three failed checks add to one entity's ErrorsParsed, so a single broken area
            // carries every reason.
            StringAssert.Contains("Код АТЕ", bad.ErrorsParsed);
            StringAssert.Contains("Не заполнено обязательное поле - Наименование АТЕ", bad.ErrorsParsed);
            StringAssert.Contains("Телефон", bad.ErrorsParsed);
            // Only the good area is left among the entities the import would still take.
            CollectionAssert.AreEqual(new[] { good }, areas.Where(c => c.IsNotBrokenHidden).ToArray());
        }

        [Test]
        public void AnEmptyOptionalFieldPassesAndControlCharactersDoNot()
        {
            // A null name passes because the check below is called with mandatory = false. The
            // name with a tab fails even though it is well under 255 characters.
            var empty = Area(1, null, null);
            var tab = Area(1, "Name\twith tab", null);
            var areas = new[] { empty, tab };

            areas.CheckChars32(c => new Tuple2 { X1 = c.DtoId, X2 = c.Item.AreaName }, 255, false, "Наименование");

            Assert.IsFalse(empty.IsBroken);
            Assert.IsTrue(tab.IsBroken);
        }

        [Test]
        public void TextLongerThanAllowedIsAFormatError()
        {
            // Eleven characters against a limit of 10 is one over.
            var area = Area(1, new string('а', 11), null);

            new[] { area }.CheckText(c => new Tuple2 { X1 = c.DtoId, X2 = c.Item.AreaName }, 10, true, "Наименование");

            Assert.IsTrue(area.IsBroken);
        }

        [Test]
        public void RangeBoundsAreAllowed()
        {
            var low = Area(0, "x", null);
            var high = Area(999, "x", null);

            // Both ends of the 0..999 range must pass, so the bound comparison includes the
            // limits.
            new[] { low, high }.CheckInt(c => new TupleInt { X1 = c.DtoId, X2 = c.Item.AreaCode }, 0, 999, "Код");

            Assert.IsFalse(low.IsBroken);
            Assert.IsFalse(high.IsBroken);
        }

        [Test]
        public void AMissingBirthYearFailsOnlyWhereItIsMandatory()
        {
            var missing = Area(0, "x", null);
            var old = Area(1850, "x", null);

            // AreaCode stands in as the year value. With mandatory = false, 0 counts as absent and
            // passes, while 1850 is rejected as a year.
            new[] { missing, old }.CheckBirthYear(c => new TupleInt { X1 = c.DtoId, X2 = c.Item.AreaCode }, false);
            Assert.IsFalse(missing.IsBroken);
            Assert.IsTrue(old.IsBroken);

            var required = Area(0, "x", null);
            // With mandatory = true, the same 0 is now a missing required year and fails.
            new[] { required }.CheckBirthYear(c => new TupleInt { X1 = c.DtoId, X2 = c.Item.AreaCode }, true);
            Assert.IsTrue(required.IsBroken);
        }

        [Test]
        public void ADateBeforeTheDatabaseRangeIsAFormatError()
        {
            // 1700 lies before the range the database accepts and 2020 inside it, so only the
            // first is broken.
            var school = new ImportEntity<SchoolsDto>(new SchoolsDto { DtoID = Guid.NewGuid(), LicIssueDate = new DateTime(1700, 1, 1) });
            var fine = new ImportEntity<SchoolsDto>(new SchoolsDto { DtoID = Guid.NewGuid(), LicIssueDate = new DateTime(2020, 1, 1) });

            new[] { school, fine }.CheckDateTime(c => new RBD.Client.Common.Entity.Tuple<Guid, DateTime?> { X1 = c.DtoId, X2 = c.Item.LicIssueDate }, "Дата");

            Assert.IsTrue(school.IsBroken);
            Assert.IsFalse(fine.IsBroken);
        }

        /// <summary>
        /// A DRFF participant admitted to GIA («Допуск к ГИА» = 1) may not lose «Есть действующий зачёт»: the one whose file sets
        /// it to 0 is kept out with the reason, the one who keeps it passes.
        /// </summary>
        [Test]
        public void AnAdmittedParticipantLosingTheValidTestFlagIsKeptOutAndOneKeepingItPasses()
        {
            WizardManagers.Initialize();
            // ParticipantsFormatChecker reads the participants and their properties through
            // DataExtractorBase.DataSourceManager, so the source must be set here before
            // CheckHasValidTestCsv.
            var source = DataExtractorBase.DataSourceManager.DataSource = new ImportDataSource(null);
            var keeps = new ImportParticipantEntity(new ParticipantsDto { DtoID = Guid.NewGuid() });
            var loses = new ImportParticipantEntity(new ParticipantsDto { DtoID = Guid.NewGuid() });
            source.Participants.AddRange(new[] { keeps, loses });
            // Each participant gets a NewForingLanguageAdmit row set to "1", plus a
            // NewHasValidTest row: "1" for keeps and "0" for loses.
            foreach (var p in new[] { Tuple.Create(keeps, "1"), Tuple.Create(loses, "0") })
            {
                source.ParticipantProperties.Add(new ImportEntity<ParticipantPropertiesDto>(new ParticipantPropertiesDto { DtoID = Guid.NewGuid(), Participant = p.Item1.DtoId, Property = ParticipantPropopertyType.NewForingLanguageAdmit, PValue = "1" }));
                source.ParticipantProperties.Add(new ImportEntity<ParticipantPropertiesDto>(new ParticipantPropertiesDto { DtoID = Guid.NewGuid(), Participant = p.Item1.DtoId, Property = ParticipantPropopertyType.NewHasValidTest, PValue = p.Item2 }));
            }

            ParticipantsFormatChecker.CheckHasValidTestCsv();

            Assert.IsFalse(keeps.IsBroken);
            Assert.IsTrue(loses.IsBroken);
            // Only the participant whose file clears the flag gets the refusal message; the one
            // keeping "1" stays unbroken.
            StringAssert.Contains("Снятие признака \"Есть действующий зачёт\" невозможно", loses.ErrorsParsed);
        }

        /// <summary>
        /// A CSV registration whose exam is not resolved is passed over by the admission correction; the participant's registration
        /// on a resolved exam still sets his «Допуск к ГИА» to 1.
        /// </summary>
        [Test]
        public void TheAdmissionCorrectionPassesOverARegistrationWhoseExamIsNotResolved()
        {
            var source = new ImportDataSource(null);
            // Guid.Empty with SourceType.CVS gives a source file whose rows count as CSV records
            // for the correction.
            var csv = new ImportSourceFile(Guid.Empty, "CSV", SourceType.CVS);
            var participant = new ParticipantsDto { DtoID = Guid.NewGuid() };
            // This registration has no ExamDto, so its exam is unresolved and the correction has
            // to skip it without failing.
            source.ParticipantsExams.Add(new ParticipantsExamsDto { DtoID = Guid.NewGuid(), Participant = participant.DtoID, ParticipantDto = participant }.ToImportEntity(csv));
            // This second registration has a resolved exam with TestTypeCode 1, and it is what
            // turns the admission on.
            source.ParticipantsExams.Add(new ParticipantsExamsDto { DtoID = Guid.NewGuid(), Participant = participant.DtoID, ParticipantDto = participant, ExamDto = new ExamsDto { TestTypeCode = 1 } }.ToImportEntity(csv));
            // The existing admission row starts at "0", and the correction is expected to change
            // it in place to "1".
            var admission = new ImportEntity<ParticipantPropertiesDto>(new ParticipantPropertiesDto { DtoID = Guid.NewGuid(), Participant = participant.DtoID, Property = ParticipantPropopertyType.GiaAllowed, PValue = "0" });
            source.ParticipantProperties.Add(admission);

            source.CorrectParticipantsGiaAllowed();

            Assert.AreEqual("1", admission.Item.PValue);
        }

        /// <summary>
        /// A CSV participant with two registrations and no «Допуск к ГИА» yet gets one admission row, not one a registration.
        /// </summary>
        [Test]
        public void TheAdmissionCorrectionAddsOneAdmissionForAParticipantWithTwoRegistrations()
        {
            WizardManagers.Initialize();
            var source = new ImportDataSource(null);
            var csv = new ImportSourceFile(Guid.Empty, "CSV", SourceType.CVS);
            var participant = new ParticipantsDto { DtoID = Guid.NewGuid() };
            // Two registrations, on exams 5 and 6, with no admission row in the source. The
            // correction must add exactly one row for the participant, not one for each
            // registration.
            foreach (var exam in new[] { 5, 6 })
                source.ParticipantsExams.Add(new ParticipantsExamsDto { DtoID = Guid.NewGuid(), Participant = participant.DtoID, ParticipantDto = participant, Exam = exam, ExamDto = new ExamsDto { TestTypeCode = 1 } }.ToImportEntity(csv));

            source.CorrectParticipantsGiaAllowed();

            Assert.AreEqual(1, source.ParticipantProperties.Count(x => x.Item.Property == ParticipantPropopertyType.GiaAllowed));
        }

        /// <summary>
        /// Two participants that the database marks as duplicates of two different main participants (both in the import):
        /// each one's new exam-site row is kept out naming its own main participant, not the other's.
        /// </summary>
        [Test]
        public void EachDuplicatesExamSiteRowIsKeptOutNamingItsOwnMainParticipant()
        {
            var source = new ImportDataSource(null);
            var exam = new ExamsDto { ExamGlobalID = 5, WaveCode = 3 };
            // Passing Guid.Empty creates a main participant with no DbItem. Any other value gives
            // a DbItem whose ParticipantDouble points at that main participant, which is how the
            // database marks a duplicate.
            Func<string, Guid, ImportParticipantEntity> participant = (surname, main) =>
            {
                var dto = new ParticipantsDto { DtoID = Guid.NewGuid(), Surname = surname, Name = "Иван", SchoolRegistration = Guid.Empty };
                var entity = new ImportParticipantEntity(dto);
                if (main != Guid.Empty)
                    entity.DbItem = new ParticipantsDto { DtoID = dto.DtoID, Surname = surname, ParticipantDouble = main };
                source.Participants.Add(entity);
                return entity;
            };
            // Creates an exam-site row for exam 5. isNew separates the main participants' existing
            // rows from the duplicates' new ones.
            Func<ImportParticipantEntity, bool, ImportEntity<ParticipantsExamsOnStationDto>> site = (p, isNew) =>
            {
                var entity = new ImportEntity<ParticipantsExamsOnStationDto>(new ParticipantsExamsOnStationDto { DtoID = Guid.NewGuid(), Participant = p.DtoId, Exam = 5, ExamDto = exam }) { IsNew = isNew };
                source.ParticipantsExamsOnStation.Add(entity);
                return entity;
            };
            var first = participant("Смирнов", Guid.Empty);
            var second = participant("Кузнецов", Guid.Empty);
            var firstsDuplicate = participant("Смирнова", first.DtoId);
            var secondsDuplicate = participant("Кузнецова", second.DtoId);
            // The main participants' rows are existing ones, and only the duplicates' rows are
            // new.
            site(first, false);
            site(second, false);
            var firstsDuplicateSite = site(firstsDuplicate, true);
            var secondsDuplicateSite = site(secondsDuplicate, true);

            // The set passed holds the ids of the two duplicates. Each one's new site row must be
            // kept out, and its message must name its own main participant as "surname name",
            // never the other main participant.
            source.ApplyDuplicateNotImportButInDbLogic(new HashSet<Guid> { firstsDuplicate.DtoId, secondsDuplicate.DtoId });

            Assert.IsTrue(firstsDuplicateSite.IsBroken && secondsDuplicateSite.IsBroken);
            StringAssert.Contains("Смирнов Иван", firstsDuplicateSite.ErrorsParsed);
            StringAssert.DoesNotContain("Кузнецов Иван", firstsDuplicateSite.ErrorsParsed);
            StringAssert.Contains("Кузнецов Иван", secondsDuplicateSite.ErrorsParsed);
            StringAssert.DoesNotContain("Смирнов Иван", secondsDuplicateSite.ErrorsParsed);
        }

        /// <summary>
        /// Subjects that the import keeps out of room lists (oral ones) are not put back by the completion of a subject group: a
        /// federal room with English (written) is not completed with English (oral).
        /// </summary>
        [Test]
        public void ARoomWithAWrittenSubjectIsNotCompletedWithItsOralPart()
        {
            WizardManagers.Initialize();
            // The federal sender setting is static and stays set for later tests.
            DataExtractorBase.WizardSettings.Sender = ImportSenderType.Federal;
            // The key code must load before the correction runs; if it does not, the assertion
            // stops the test here.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Guid.NewGuid(), null)));
            var source = new ImportDataSource(null);
            source.Subjects.Add(new ImportEntity<SubjectsDto>(new SubjectsDto { SubjectCode = 9, SubjectName = "Английский язык" }));
            source.Subjects.Add(new ImportEntity<SubjectsDto>(new SubjectsDto { SubjectCode = 29, SubjectName = "Английский язык (устный)" }));
            // The only room list entry is subject 9. Code 29 is in the subject list, but the room
            // does not have it.
            source.AuditoriumsSubjects.Add(new ImportEntity<AuditoriumsSubjectsDto>(new AuditoriumsSubjectsDto { DtoID = Guid.NewGuid(), Station = Guid.NewGuid(), AuditoriumCode = "0101", SubjectCode = 9 }));

            source.CorrectSubjects();

            // After the correction the room still lists subject 9 alone, so subject 29 was not
            // added from the group.
            CollectionAssert.AreEqual(new[] { 9 }, source.AuditoriumsSubjects.Select(x => x.Item.SubjectCode).ToArray());
        }

        [Test]
        public void LockedAndDateBlockedRecordsAreNotDeleted()
        {
            // Of the six kinds, only ForcedDeleting and Delete count as deleted. None, Locked,
            // BlockedByDate and StationAppointment leave the record in place.
            Assert.IsFalse(DeleteType.None.IsDeleted());
            Assert.IsFalse(DeleteType.Locked.IsDeleted());
            Assert.IsFalse(DeleteType.BlockedByDate.IsDeleted());
            Assert.IsFalse(DeleteType.StationAppointment.IsDeleted());
            Assert.IsTrue(DeleteType.ForcedDeleting.IsDeleted());
            Assert.IsTrue(DeleteType.Delete.IsDeleted());
        }

        [Test]
        public void AStoredObjectIsLinkedThroughTheConversionWrittenForItsType()
        {
            var year = new RbdcYears { YearID = 5, YearCode = "2026", YearName = "2025/2026", IsActive = true };

            // The conversion written for the RbdcYears to YearsDto pair carries over YearID,
            // YearName and IsActive.
            var dto = RBD.Client.Extensions.DomainDtoExtensions.ToDto<RbdcYears, YearsDto>(year);

            Assert.AreEqual(5, dto.YearID);
            Assert.AreEqual("2025/2026", dto.YearName);
            Assert.IsTrue(dto.IsActive);
            // Asking for a pair that has no conversion throws NotSupportedException instead of
            // returning an empty DTO.
            Assert.Throws<NotSupportedException>(() => RBD.Client.Extensions.DomainDtoExtensions.ToDto<RbdcYears, ExamsDto>(year));
        }

        [Test]
        public void TwoExamsOfAParticipantOnOneDayAreRefusedOnlyWhenBothAreMath()
        {
            var participant = Guid.NewGuid();
            // Every exam belongs to the same participant and falls on the same date string, so
            // only the subject code differs between them.
            Func<int, ImportEntity<ParticipantsExamsDto>> exam = subject => new ImportEntity<ParticipantsExamsDto>(new ParticipantsExamsDto
            {
                DtoID = Guid.NewGuid(), Participant = participant, ExamDto = new ExamsDto { ExamDate = "01.06.2026", SubjectCode = subject }
            });
            var russian = exam(1);
            var physics = exam(3);
            var mathBase = exam(22);
            var mathProfile = exam(2);

            // Codes 1 and 3 on the same day pass. The two entries the test names as math are both
            // marked broken, so both sides of the clash are refused.
            new[] { russian, physics, mathBase, mathProfile }.CheckParticipantRegistrations();

            Assert.IsFalse(russian.IsBroken);
            Assert.IsFalse(physics.IsBroken);
            Assert.IsTrue(mathBase.IsBroken);
            Assert.IsTrue(mathProfile.IsBroken);
        }

        [Test]
        public void APersonWithoutADocumentNumberIsHashedForTheDuplicateSearch()
        {
            // No DocumentNumber is set. Two separate instances with equal fields must give equal
            // hashes under both equalizers, so duplicate search still matches them.
            var person = new ParticipantsDto { Surname = "Иванов", Name = "Иван", BirthDay = new DateTime(2008, 5, 17), DocumentSeries = "4510", DocumentTypeCode = 3 };
            var same = new ParticipantsDto { Surname = "Иванов", Name = "Иван", BirthDay = new DateTime(2008, 5, 17), DocumentSeries = "4510", DocumentTypeCode = 3 };

            Assert.AreEqual(new DateDocumentDuplicateEqualizer().CalcHashCode(person), new DateDocumentDuplicateEqualizer().CalcHashCode(same));
            Assert.AreEqual(new FioDocumentDuplicateEqualizer().CalcHashCode(person), new FioDocumentDuplicateEqualizer().CalcHashCode(same));
        }

        /// <summary>
        /// A GIA data collection archive holding the areas' XML file (as the bulk export writes it) gives a source with that area.
        /// </summary>
        [Test]
        public void TheAreasOfAGiaDataCollectionArchiveAreRead()
        {
            WizardManagers.Initialize();
            // A folder with a unique name under the temp path keeps runs from sharing files.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var xml = Path.Combine(folder, "01_Areas.xml");
            // The array is written under the root name ArrayOfAreasDto, in the file name
            // 01_Areas.xml, which is the form the extractor is expected to read.
            using (var file = File.Create(xml))
                new XmlSerializer(typeof(AreasDto[]), new XmlRootAttribute("ArrayOfAreasDto")).Serialize(file, new[] { new AreasDto { DtoID = Guid.NewGuid(), AreaCode = 1, AreaName = "АТЕ" } });
            // The XML is packed into 01.zip in the same folder, and this archive is what the
            // extractor is given.
            DataExtractorBase.Compressor.Compress(new[] { xml }, folder, "01.zip");

            var read = new CuttedGiaXmlDataExtractor(ImportSenderType.ImportGiaDataCollect).ExtractDataFromFile(new FileInfo(Path.Combine(folder, "01.zip")));

            CollectionAssert.AreEqual(new[] { "АТЕ" }, read.Data.Areas.Select(c => c.Item.AreaName).ToArray());
            Directory.Delete(folder, true);
        }

        [Test]
        public void ACsvFileNameNamesTheCollectionItsRecordsGoTo()
        {
            // The lookup ignores case, since "exams" and "SCHOOLS" both resolve. An unknown name
            // gives null rather than an exception.
            Assert.IsInstanceOf<ExamsDto>(ImportEntityFactory.GetInstanceOfDto("exams"));
            Assert.IsInstanceOf<SchoolsDto>(ImportEntityFactory.GetInstanceOfDto("SCHOOLS"));
            Assert.IsNull(ImportEntityFactory.GetInstanceOfDto("nosuchcollection"));
        }
    }
}
