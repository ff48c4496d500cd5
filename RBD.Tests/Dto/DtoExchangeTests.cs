/*
 * Checks the exchange DTOs with no database involved. An auditorium is written with the export's
 * CSV description and read back. Key-based equality is checked along with CompareTo's list of
 * changed fields. A station-exam assignment is matched to its station exam in a HashSet.
 * ExcludeLeafs is checked for the events it raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LINQtoCSV;
using NUnit.Framework;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Dto
{
    [TestFixture]
    public class DtoExchangeTests
    {
        // The description CSVExporter.WriteCsvArray writes the exchange files with.
        private static CsvFileDescription ExportDescription()
        {
            // '#' separates fields, no header line is written, and only members with a CSV column
            // attribute are kept. The UTF-8 encoding writes no byte-order mark.
            return new CsvFileDescription
            {
                TextEncoding = new UTF8Encoding(false),
                DontQuteEmties = true,
                SeparatorChar = '#',
                FirstLineHasColumnNames = false,
                EnforceCsvColumnAttribute = true
            };
        }

        [Test]
        public void AuditoriumsWrittenForStation_HaveThePpeColumnsAndReadBackUnchanged()
        {
            var station = Guid.NewGuid();
            // The name contains '#', the separator, to show how such a value is written.
            var auditorium = new AuditoriumsDto
            {
                DtoID = Guid.NewGuid(), Region = 77, DeleteType = DeleteType.None, Station = station, AuditoriumCode = "0105", AuditoriumName = "Зал #1",
                RowsCount = 5, ColsCount = 3, LimitPotencial = LimitPotencial.Special, OrganizerOrder = AuditoriumDirection.Columns,
                CreateDate = new DateTime(2026, 5, 1, 10, 0, 0), UpdateDate = new DateTime(2026, 5, 2, 11, 30, 0),
                VideoControl = true, ExamFormInt = 2
            };
            // A fresh temporary file per run, deleted in the finally block.
            var file = Path.GetTempFileName();
            try
            {
                new CsvContext().Write(new List<AuditoriumsDto> { auditorium }, file, ExportDescription());

                // PpeDataExtractorVisitor.Visit(AuditoriumsDto) takes 13 fields: id, deletion, name, code, rows, cols, station, ...
                var line = File.ReadAllLines(file, Encoding.UTF8).Single();
                // The name is quoted because it contains the separator. DeleteType.None is written
                // as 0, and the code and counts are written bare.
                Assert.That(line, Does.StartWith(auditorium.DtoID + "#0#\"Зал #1\"#0105#5#3#" + station + "#"));

                // The record is read back with the same description it was written with.
                var read = new CsvContext().Read<AuditoriumsDto>(file, ExportDescription()).Single();
                // The file carries no region: the reader takes it from the user's key.
                read.Region = 77;
                // Equals and CompareTo are both checked. GetChanges names any differing fields in
                // the failure message.
                Assert.That(read, Is.EqualTo(auditorium));
                Assert.That(read.CompareTo(auditorium), Is.EqualTo(0), read.GetChanges());
                Assert.That(read.AuditoriumName, Is.EqualTo("Зал #1"));
                // The surrogate key is built from the station and the auditorium code.
                Assert.That(read.AuditoriumSurrogateKey, Is.EqualTo(new AuditoriumSurrogateKey(station, "0105")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void AClassParallel_IsTheSameRecordByKey_AndCompareToNamesEveryChangedField()
        {
            // Both records share code 9 and client form 2 but differ in ID, name and sort order.
            var inDb = new ClassParallelsDto { ClassParallelID = 1, ClassParallelCode = 9, ClientFormID = 2, ClassParallelName = "9 класс", SortBy = 1 };
            var inFile = new ClassParallelsDto { ClassParallelID = 7, ClassParallelCode = 9, ClientFormID = 2, ClassParallelName = "9-й класс", SortBy = 3 };

            // Equality and the hash ignore ID, name and sort order, so the file's record is the
            // same record as the database's.
            Assert.That(inFile, Is.EqualTo(inDb));
            Assert.That(inFile.GetHashCode(), Is.EqualTo(inDb.GetHashCode()));
            // A result of 1 means fields differ. Changes then holds the display names of only the
            // name and the sort order, and not the ID.
            Assert.That(inFile.CompareTo(inDb), Is.EqualTo(1));
            Assert.That(inFile.Changes, Is.EquivalentTo(new[] { "Наименование", "Сортировка" }));
            Assert.That(inFile.GetChanges(), Is.EqualTo("Изменено: Наименование, Сортировка"));

            // Once the differing fields are copied, CompareTo returns 0 and recomputes Changes as
            // empty.
            inFile.ClassParallelName = inDb.ClassParallelName;
            inFile.SortBy = inDb.SortBy;
            Assert.That(inFile.CompareTo(inDb), Is.EqualTo(0));
            Assert.That(inFile.Changes, Is.Empty);
            // A different client form makes a different record.
            Assert.That(inFile, Is.Not.EqualTo(new ClassParallelsDto { ClassParallelCode = 9, ClientFormID = 3 }));
        }

        [Test]
        public void DirtyStationExam_FindsTheStationExamOfAnAuditoriumAssignment()
        {
            var station = Guid.NewGuid();
            // The set's station exam has its own DtoID and places count.
            var stationExams = new HashSet<StationsExamsDto> { new StationsExamsDto { DtoID = Guid.NewGuid(), Region = 77, Station = station, Exam = 1012, PlacesCount = 40 } };

            var assignment = new StationExamAuditoryDto { Region = 77, Station = station, Exam = 1012, AuditoriumCode = "0105" };
            // DirtyStationExamDto builds a station exam from the assignment's region, station and
            // exam. The set finds it even though the assignment carries no DtoID or places count.
            Assert.That(stationExams.Contains(assignment.DirtyStationExamDto()), Is.True);

            // With a different exam, the built station exam no longer matches.
            assignment.Exam = 1013;
            Assert.That(stationExams.Contains(assignment.DirtyStationExamDto()), Is.False);
        }

        [Test]
        public void ExcludeLeafs_ExcludesTheRecord_AndItsLeafsOnlyWhenBubbled()
        {
            var school = new SchoolsDto();
            var entityCalls = new List<string>();
            var leafCalls = new List<string>();
            // The entity handler records "all" when no query is passed, otherwise the query's
            // result for "x".
            school.OnExcludeEntity += (exclusion, message, exclude, query) => entityCalls.Add(message + ":" + (query == null ? "all" : query("x").ToString()));
            school.OnExclude += (exclusion, message, boobled, exclude, query) => leafCalls.Add(message);

            // A call that is not bubbled raises only the entity event, with no query.
            school.ExcludeLeafs(ExclusionType.Parent, "own", false, true);
            // A bubbled call passes its query to the entity event and also raises the leaf event.
            school.ExcludeLeafs<string>(ExclusionType.Parent, "tree", true, true, s => s == "x");

            Assert.That(entityCalls, Is.EqualTo(new[] { "own:all", "tree:True" }));
            Assert.That(leafCalls, Is.EqualTo(new[] { "tree" }));
        }
    }
}
