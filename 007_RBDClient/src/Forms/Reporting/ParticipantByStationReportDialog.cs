using System;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// PL-01 filter (IParticipantByStationReport): the exam, municipality, district, school and
    /// the grouping.
    /// </summary>
    public class ParticipantByStationReportDialog : ReportFilterDialog, IParticipantByStationReport
    {
        public ParticipantByStationReportDialog()
        {
            Text = "ПЛ-01 Распределение участников по ППЭ";
            var examSelector = AddRow(string.Empty, new ExamSelectorControl { Height = 140 });
            examSelector.Init();
            examSelector.OnSelect += () => SelectedExam = examSelector.SelectedExam;
            AddMoyoSelector(id => SelectedMoyo = id);
            AddAteSelector(id => SelectedAte = id);
            AddOySelector(false, () => SelectedMoyo, () => SelectedAte, ids => SelectedOy = ids.Length > 0 ? ids[0] : (Guid?)null);
            AddGrouping(kind => RerportKind = kind);
        }

        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }
        public int? SelectedExam { get; set; }
        public Guid? SelectedOy { get; set; }
        public ReportDataType RerportKind { get; private set; }
    }
}
