/*
 * Describes one station's row in a grid of exam assignments. The grid attributes choose the column
 * kind and width, and Description gives the header text. Computed columns turn the report date and
 * the loaded-file count into status text.
 */
using System;
using RBD.Common.Extensions;
using RBD.Client.Forms.Attributes;
using System.ComponentModel;

namespace RBD.Client.Common.Entity
{
    public class SeatingGveAppointmentEntity : ChooseBaseEntity
    {
        public Guid StationId { get; set; }

        [ChooseGridColumn]
        public override bool Choose { get; set; }

        [HyperlinkGridColumn(Width = 50), Description("Код")]
        public int StationCode { get; set; }

        [MemoGridColumn, Description("Наименование")]
        public string StationName { get; set; }

        [GridColumn, Description("Предметы")]
        public string SubjectNames { get; set; }

        [GridColumn(Width = 50, HorzAlignment = DevExpress.Utils.HorzAlignment.Center), Description("Распределено участников")]
        public int Distributed { get; set; }

        [GridColumn(Width = 50, HorzAlignment = DevExpress.Utils.HorzAlignment.Center), Description("Назначено организаторов")]
        public int OrganizatorsCount { get; set; }


        /// <summary>
        /// Shows the generation date, or "Reports not generated" when GveReportsGenerateDate is
        /// null.
        /// </summary>
        [GridColumn(HorzAlignment = DevExpress.Utils.HorzAlignment.Center), Description("Формирование отчетов ГВЭ")]
        public string GveReports
        {
            get
            {
                return GveReportsGenerateDate != null ? GveReportsGenerateDate.Value.ToShortDate() : "Отчеты не сформированы";
            }
        }

        public DateTime? GveReportsGenerateDate { get; set; }

        /// <summary>
        /// Shows "Loaded N" once at least one file is counted, otherwise "Load". For example,
        /// LoadedFilesCount = 3 gives "Loaded 3".
        /// </summary>
        [HyperlinkGridColumn(Width = 50), Description("Загрузка отчетов ГВЭ")]
        public string GveReportLoad
        {
            get
            {
                return LoadedFilesCount > 0 ? string.Format("Загружено {0}", LoadedFilesCount) : "Загрузить";
            }
        }

        public int LoadedFilesCount { get; set; }
    }
}
