/*
 * Builds a print-pass log record from pass report items by flattening the exams of every item,
 * grouping them by participant and making one entry per participant with that participant's exam
 * IDs and identity data. Both public methods return null without building anything when
 * CanWriteLog reports false. Otherwise they fill a PrintPassLogEntity and pass it to CreateLogRow
 * with the PrintPass type. The two private helpers do the same grouping for the regular and the
 * Opus report item types.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Services.LogServices
{
    public class PrintPassLogService : LogServiceBase
    {
        public static Domain.UsrData AddPrintPass(IEnumerable<PassReportItem> items)
        {
            if (!CanWriteLog()) return null;

            var logMessageItem = CreateLogEntity<PrintPassLogEntity>();

            // ToArray runs the lazy iterator here, so grouping finishes before the row is created;
            // an empty item list gives an empty array.
            logMessageItem.ParticipantPrintPassesLogEntity = GetParticipantPrintPasses(items).ToArray();

            return CreateLogRow(logMessageItem, Domain.UsrDataType.PrintPass);
        }

        public static Domain.UsrData AddPrintOpusPass(IEnumerable<OpusPassReportItem> items)
        {
            if (!CanWriteLog()) return null;

            var logMessageItem = CreateLogEntity<PrintPassLogEntity>();

            // The Opus path is recorded with the same PrintPass type as regular passes.
            logMessageItem.ParticipantPrintPassesLogEntity = GetParticipantPrintOpusPasses(items).ToArray();

            return CreateLogRow(logMessageItem, Domain.UsrDataType.PrintPass);
        }

        private static IEnumerable<ParticipantPrintPassLogEntity> GetParticipantPrintPasses(IEnumerable<PassReportItem> items)
        {
            // Groups keep first-appearance order: exams (p1,e1),(p2,e2),(p1,e3) yield p1 with
            // [e1,e3], then p2 with [e2].
            var groups = items.SelectMany(x => x.Exams).GroupBy(x => x.ParticipantId);
            foreach (var group in groups)
            {
                // Document and name fields come only from the participant's first exam, so
                // differing values in later exams are not logged.
                var exam = group.First();
                yield return new ParticipantPrintPassLogEntity
                {
                    ExamIds = group.Select(x => x.ExamGlobalId).ToArray(),
                    ParticipantId = group.Key,
                    DocumentSeries = exam.DocumentSeries,
                    DocumentNumber = exam.DocumentNumber,
                    Surname = exam.Surname,
                    Name = exam.Name,
                    SecondName = exam.SecondName
                };
            }
        }

        private static IEnumerable<ParticipantPrintPassLogEntity> GetParticipantPrintOpusPasses(IEnumerable<OpusPassReportItem> items)
        {
            var groups = items.SelectMany(x => x.Exams).GroupBy(x => x.ParticipantId);
            foreach (var group in groups)
            {
                // As in the regular path, identity data is taken from the first exam of each
                // participant group.
                var exam = group.First();
                yield return new ParticipantPrintPassLogEntity
                {
                    ExamIds = group.Select(x => x.ExamGlobalId).ToArray(),
                    ParticipantId = group.Key,
                    DocumentSeries = exam.DocumentSeries,
                    DocumentNumber = exam.DocumentNumber,
                    Surname = exam.Surname,
                    Name = exam.Name,
                    SecondName = exam.SecondName
                };
            }
        }
    }
}
