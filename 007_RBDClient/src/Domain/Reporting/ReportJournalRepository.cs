/*
 * Decides once per process whether report journaling is available, then writes journal entries for
 * printed seating reports.
 */
using System;
using Castle.ActiveRecord;
using RBD.Common.Interfaces;
using RBD.Client.Services;

namespace RBD.Client.Domain.Reporting
{
    public static class ReportJournalRepository
    {

        private static bool? _reportJournalEnabled;
        
        /// <summary>
        /// The first read computes the flag and stores it. Later reads return the stored value,
        /// even if the configuration or the table changes afterwards.
        /// </summary>
        public static bool ReportJournalEnabled
        {
            get
            {
                if (!_reportJournalEnabled.HasValue)
                {
                    // When MssqlConnection is false, the && short-circuits and the table check is
                    // never run.
                    _reportJournalEnabled = ConfigService.MssqlConnection &&
                                            CheckExistConsolidationTable();
                }

                return _reportJournalEnabled.Value;
            }
        }

        private static bool CheckExistConsolidationTable()
        {
            // The table name is taken from the ActiveRecord mapping of RbdReportJournal, so the
            // check follows any rename made in that attribute.
            var tableName = typeof(RbdReportJournal)
                .GetAttribute<ActiveRecordAttribute>().Table;

            return SqlUtils.CheckExistTable(tableName);
        }

        private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

       


        public static RbdReportJournal GenerateReportWithSeating(Guid stationId,
                                                                    string examDate,
                                                                    int testTypeCode, 
                                                                    int registrationCode)
        {
            // TryFind gives a null Station for an unknown station id, and the entry is still
            // created.
            var reportJournal = new RbdReportJournal
                                {
                                    CreateDate = DateTimeService.Now,
                                    ExamDate = examDate,
                                    ReportCode = ReportCode.PrintReportWithSeating,
                                    Station = RbdStations.TryFind(stationId),
                                    TestTypeCode = testTypeCode,
                                    RegistrationCode = registrationCode
                                };

            // CreateAndFlush writes the row immediately, not at session end.
            reportJournal.CreateAndFlush();

            return reportJournal;
        }
        private static IDateTimeService DateTimeService { get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); } }

    }

    
    
    
    
}
