/*
 * Reacts to report events. LoadReport hands the participant-exam ids of the two pass reports to
 * RbdParticipantsExams.PrintPasses. GenerateReport writes a journal record for one station report
 * type when journaling is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PerpetuumSoft.Reporting.Components;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Reporting;
using RBD.Client.Forms.Reporting.StationsReport.MVP;
using RBD.Client.Services.SeatingServices;

namespace RBD.Client.Services.Reporting
{
    public class ReportObserver : IReportObserver
    {
        /// <summary>
        /// Загрузить отчет.
        /// </summary>
        /// <param name="reportName">Имя отчета.</param>
        /// <param name="dataSources">Источники данных для отчета.</param>
        public void LoadReport(string reportName, ObjectPointerCollection dataSources)
        {
            // Only these two report names are handled, and any other name does nothing; the first
            // data source is expected to be the matching item list.
            switch (reportName)
            {
                case "PL07_Pass":
                    WritePass(dataSources[0] as List<PassReportItem>);
                    break;
                case "OP03_OpusPass":
                    WriteOpusPass(dataSources[0] as List<OpusPassReportItem>);
                    break;
            }
        }

        private void WritePass(IEnumerable<PassReportItem> reportItems)
        {
            // Flattens every item's Exams into one sequence of ParticipantsExamsID values; the
            // query is lazy and runs only when PrintPasses enumerates it.
            var passIds = reportItems
                .Select(item => item.Exams)
                .SelectMany(exams => exams, (exams, exam) => exam.ParticipantsExamsID);
            RbdParticipantsExams.PrintPasses(passIds);
        }

        private void WriteOpusPass(IEnumerable<OpusPassReportItem> reportItems)
        {
            // Same flattening as WritePass, applied to the Opus pass report items.
            var passIds = reportItems
                .Select(item => item.Exams)
                .SelectMany(exams => exams, (exams, exam) => exam.ParticipantsExamsID);
            RbdParticipantsExams.PrintPasses(passIds);
        }

        public void GenerateReport(StationMachineReport report)
        {
            // With the journal switched off, nothing is recorded for any report.
            if (!ReportJournalRepository.ReportJournalEnabled)
                return;

            var type = report.GetType();
            // The exact type comparison means only Ppe18Report2014 itself, not a derived class, is
            // journaled.
            if (type == typeof (Ppe18Report2014))
            {
                var r = (Ppe18Report2014) report;
                var stationId = report.ReportItem.StationId;
                var examId = report.ExamItem.ExamGlobalId;
                var registrationCode = Seat.RegistrationCode(report.ExamItem.PlantingDate);
                // The exam is dereferenced below for date, subject and test type, so it must be
                // found; station and observer are looked up with TryFind and may stay null.
                var exam = DatExams.Find(examId);

                var reportJournal = new RbdReportJournal
                                        {
                                            Id = Guid.NewGuid(),
                                            Exam = exam,
                                            ExamDate = exam.ExamDate,
                                            SubjectCode = exam.SubjectCode.SubjectCode,
                                            TestTypeCode = exam.TestTypeCode, 
                                            Station = RbdStations.TryFind(stationId),
                                            ReportCode = ReportCode.Ppe18Report2014, 
                                            RandomCode = report.PersonalNumber,
                                            StationWorkerName = r.PublicObserverFullFio,
                                            RegistrationCode = registrationCode,
                                            StationWorker = RbdStationWorkers.TryFind(r.PublicObserverId)
                                        };

                // Inserts the record and flushes the session at once, so the entry is written
                // immediately.
                reportJournal.CreateAndFlush();
            }
        }
    }
}
