/*
 * Builds a catalogue of station reports, with one entry for every StationReportCode value, from
 * the ReportInfoAttribute metadata on that value. The catalogue is then filtered by examination
 * type, seating mode and an extra allow-list. StationReportListItem holds the copied metadata and
 * works out its display name and template file on demand, again from attributes on the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common;
using RBD.Client.Common.Entity.Reporting.StationsReport;
using RBD.Client.MVP;

namespace RBD.Client.Common.Entity.Reporting
{
    public class StationReportList
    {
        public StationReportList()
        {
            Items = new List<StationReportListItem>();
            // Enum.GetValues yields every declared value, so the list always has one item per
            // report code, in the order that method returns.
            var reportCodes = Enum.GetValues(typeof(StationReportCode));
            foreach (StationReportCode reportCode in reportCodes)
            {
                Add(reportCode);
            }
        }

        private List<StationReportListItem> Items { get; set; }

        /// <summary>
        /// This is an iterator, so none of the filters run until the caller enumerates the result,
        /// and the arguments are read at that time.
        /// </summary>
        public IEnumerable<StationReportListItem> GetList(bool displayGiaVoice,
            bool onlyWithoutSeating, ExaminationType examinationType, List<StationReportCode> additionalReports)
        {
            foreach (var stationReportListItem in Items)
            {
                // For ExaminationType.Other every item is skipped, so the result is empty whatever
                // the other arguments are.
                if (examinationType == ExaminationType.Other)
                {
                    continue;
                }
                if (onlyWithoutSeating && !stationReportListItem.WithoutSeating)
                    continue;
                // additionalReports lets a report through even when its allowed types do not
                // contain the requested type. It is only read for items that fail the ContainsFlag
                // test.
                if (!stationReportListItem.AllowedExaminationType.ContainsFlag(examinationType) &&
                    !additionalReports.Contains(stationReportListItem.Code))
                    continue;
                yield return stationReportListItem;
            }
        }

        private void Add(StationReportCode reportCode)
        {
            var rInfo = reportCode.GetInfo();
            StationReportListItem item = new StationReportListItem()
            {
                Type = (int)rInfo.Type,
                SConfiguration = rInfo.SConfiguration,
                WithoutSeating = rInfo.WithoutSeating,
                ReportCode = rInfo.Code,
                Code = reportCode,
                Count = rInfo.Count,
                Check = rInfo.Checked,
                CommonByExamDate = rInfo.CommonByExamDate,
                AllowedExaminationType = rInfo.AllowedExaminationType
            };
            Items.Add(item);
        }

    }

    public class StationReportListItem
    {
        public bool Check { get; set; }

        /// <summary>
        /// The name is read from the code's description each time and passed through
        /// GiaTextCorrector. It is not stored.
        /// </summary>
        public string ReportName
        {
            get
            {
                return GiaTextCorrector.Correct(Code.GetDescription());
            }
        }

        public int Type { get; set; }

        public ShowConfiguration SConfiguration { get; set; }

        public ExaminationType AllowedExaminationType { get; set; }

        public bool WithoutSeating { get; set; }

        public StationReportCode Code { get; set; }

        public string ReportCode { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Looked up from the ReportNameAttribute on Code by reflection on every read.
        /// </summary>
        public string TemplateFileName
        {
            get
            {
                return Code.GetTemplateFileName();
            }
        }

        public bool CommonByExamDate { get; set; }
    }

}
