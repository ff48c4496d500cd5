/*
 * After an import, groups the imported station seat assignments by exam date and passes the
 * distinct station IDs of each date to the seating log service, only when the connection type is
 * Local.
 */
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.LogServices;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.Import.Executors.ImportToDb
{
    public static class ImportToDbSeatingLog
    {
        #region StationExamDateEntity

        /// <summary>
        /// Holds one seat assignment's station paired with the exam record matched from its exam
        /// ID.
        /// </summary>
        class StationExamDateEntity
        {
            public System.Guid StationId { get; set; }
            public DatExams Exam { get; set; }
        }

        #endregion StationExamDateEntity

        #region properties

        private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

        #endregion properties
        
        #region method
        
        /// <summary>
        /// Any exception from building or sending the log is caught and logged by its message, so a
        /// failure here does not interrupt the import.
        /// </summary>
        public static void WriteSeatingLog(WizardDataSourceManager dataSourceManager)
        {
            if (ConfigService.ConnectionType == ConnectionType.Local)
            {
                ImportDataSource dataSource = dataSourceManager.DataSource;
                try
                {
                    WriteLog(dataSource);
                }
                catch (System.Exception exc)
                {
                    Logger.GetLogger().Error(exc.Message, exc);
                }
            }
        }

        /// <summary>
        /// Same grouping as the data-source overload, but over any single sequence of
        /// seat-assignment entities.
        /// </summary>
        private static void WriteLog(System.Collections.Generic.IEnumerable<Services.Import.Common.Entities.ImportEntities.ImportEntity<ParticipantsExamPlacesOnStationDto>> entities)
        {
            // Entries that are broken or hidden, or whose exam ID has no match among the exam
            // records, are dropped before grouping. When several exam records match, the first one
            // is used.
            var groupbyQuery = entities.Where(x => x.IsNotBrokenHidden)
                .Select(x => new StationExamDateEntity { Exam = DatExams.FindAll(e => e.ExamGlobalID == x.Item.Exam).FirstOrDefault(), StationId = x.Item.Station })
                .Where(x => x.Exam != null)
                .GroupBy(x => x.Exam.ExamDate);

            foreach (var groupItem in groupbyQuery)
            {
                string examDate = groupItem.Key;
                // Stations repeat when several participants sit at one station. For example,
                // entries for A, A and B on one date give the array [A, B].
                System.Guid[] stationIDs = groupItem.Select(x => x.StationId).Distinct().ToArray();

                SeatingLogService.ImportSeating(stationIDs, examDate);
            }
        }

        private static void WriteLog(ImportDataSource dataSource)
        {
            // Written and oral seat assignments are grouped separately by exam date. Union then
            // joins the two sequences of groups rather than merging groups that share a date.
            var groupbyQuery = dataSource.ParticipantsExamPlacesOnStation.Where(x => x.IsNotBrokenHidden)
                .Select(x => new StationExamDateEntity { Exam = DatExams.FindAll(e => e.ExamGlobalID == x.Item.Exam).FirstOrDefault(), StationId = x.Item.Station })
                .Where(x => x.Exam != null)
                .GroupBy(x => x.Exam.ExamDate)
                .Union(dataSource.ParticipantsVerbalExamPlacesOnStation.Where(x => x.IsNotBrokenHidden)
                    .Select(x => new StationExamDateEntity { Exam = DatExams.FindAll(e => e.ExamGlobalID == x.Item.Exam).FirstOrDefault(), StationId = x.Item.Station })
                    .Where(x => x.Exam != null)
                    .GroupBy(x => x.Exam.ExamDate));

            foreach (var groupItem in groupbyQuery)
            {
                string examDate = groupItem.Key;
                System.Guid[] stationIDs = groupItem.Select(x => x.StationId).Distinct().ToArray();

                // One call is made for each group, with that group's date string.
                SeatingLogService.ImportSeating(stationIDs, examDate);
            }
        }

        #endregion method
    }
}
