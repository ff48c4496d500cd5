/*
 * Builds a report of participants by category from the filters chosen in the view. When the view
 * loads, its test-type list is filled. Before a run, CheckBeforeRunReport checks that a wave is
 * chosen and, for the ГИА type, a form. Prepare then fetches the matching rows and passes them,
 * with category headers and option flags, to the reporting service. Prepare reads
 * SelectedWave.Value without checking it, so it relies on that check having already passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Client.Reporting;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class PeopleCategoriesReportPresenter : ReportPresenter<IPeopleCategoriesReport, Form>
    {
        public PeopleCategoriesReportPresenter(Type form)
            : base(form)
        {
            // Because this is hooked to the view's Load event, the test-type list is filled when
            // the form loads, not when the presenter is constructed.
            View.Load += View_Load;
        }

        void View_Load(object sender, EventArgs e)
        {
            // The labels follow the IsDistribGia9 config flag. When it is set, Gve shows as
            // "ГИА-9" and Opus as "Собеседование". Otherwise Gve shows as "ГИА" and Opus uses its
            // enum description.
            View.TestTypesList = new List<INameEntity<int>>(new[]
            {
                new NameEntity<int>((int) TestTypeCode.Gve, ServicesPresenter.ConfigService.IsDistribGia9 ? "ГИА-9" : "ГИА"),
                new NameEntity<int>((int) TestTypeCode.Opus, ServicesPresenter.ConfigService.IsDistribGia9 ? "Собеседование" : EnumExtensions.GetDescription(TestTypeCode.Opus)),
            });
        }

        protected override string ReportName
        {
            get
            {
                return "SB06_PeopleCategoriesReport";
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            // A negative wave is treated like a missing one, so the run is blocked and a prompt is
            // shown instead.
            if (!View.SelectedWave.HasValue || View.SelectedWave.Value < 0)
            {
                View.ShowInfoMessage("Выберите этап");
                return false;
            }
            // With no form chosen (Gia.None), the ГИА entry is rejected, so a concrete form
            // must be picked.
            if (View.SelectedGia == Gia.None && View.SelectedType == TestTypeCode.Gve)
            {
                View.ShowInfoMessage("Выберите форму ГИА");
                return false;
            }
            return true;
        }

        protected override ReportingService Prepare()
        {
            // The rows come from the current view filters. The wave's Value is read directly here
            // because the earlier check ensured it has one.
            var items = PeopleCategoriesReport.GetItems(View.SelectedGia,
                View.SelectedMoyo,
                View.SelectedAte,
                View.SelectedWave.Value,
                View.SelectedType);

            // The categories fill at most nine header slots, dh1 to dh9, in the order FindAll
            // returns them. For example, with three categories, dh1 to dh3 get code names and dh4
            // to dh9 get empty strings. sv_positionscount carries the full array length.
            var participantCategoriesArray = RbdcParticipantCategories.FindAll().ToArray();

            if (items.Length > 0)
            {
                // A null description becomes an empty string, so the giatype parameter is never
                // null.
                var giaType = EnumExtensions.GetDescription(View.SelectedGia) ?? string.Empty;
                // The boolean options are sent as 1 or 0 in sv_doublegroup and sv_detailed, and
                // the report kind is sent as its integer value in sv_grouptype.
                return ServicesPresenter.ReportingSerivce
                    .AddParam("dh1", participantCategoriesArray.Length >= 1 ? participantCategoriesArray[0].GetCodeName() : string.Empty)
                    .AddParam("dh2", participantCategoriesArray.Length >= 2 ? participantCategoriesArray[1].GetCodeName() : string.Empty)
                    .AddParam("dh3", participantCategoriesArray.Length >= 3 ? participantCategoriesArray[2].GetCodeName() : string.Empty)
                    .AddParam("dh4", participantCategoriesArray.Length >= 4 ? participantCategoriesArray[3].GetCodeName() : string.Empty)
                    .AddParam("dh5", participantCategoriesArray.Length >= 5 ? participantCategoriesArray[4].GetCodeName() : string.Empty)
                    .AddParam("dh6", participantCategoriesArray.Length >= 6 ? participantCategoriesArray[5].GetCodeName() : string.Empty)
                    .AddParam("dh7", participantCategoriesArray.Length >= 7 ? participantCategoriesArray[6].GetCodeName() : string.Empty)
                    .AddParam("dh8", participantCategoriesArray.Length >= 8 ? participantCategoriesArray[7].GetCodeName() : string.Empty)
                    .AddParam("dh9", participantCategoriesArray.Length >= 9 ? participantCategoriesArray[8].GetCodeName() : string.Empty)
                    .AddParam("sv_positionscount", participantCategoriesArray.Length)
                    .AddParam("sv_grouptype", (int)View.RerportKind)
                    .AddParam("giatype", giaType)
                    .AddParam("sv_doublegroup", View.DoubleGroup ? 1 : 0)
                    .AddParam("sv_detailed", View.SchoolDetailed ? 1 : 0)
                    .AddDataSource("reportItems", items);
            }
            // This point is reached only when the filters match no rows. The user is then warned
            // over the current view.
            XtraMessageBox.Show(CurrentView, 
                                "Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", 
                                "Предупреждение", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Exclamation);
            // Null is returned instead of a service when there is nothing to report.
            return null;
        }
    }
}
