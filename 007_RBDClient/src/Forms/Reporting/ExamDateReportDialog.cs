using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// SB-09 filter (IExamDateReport): stage, GIA forms, municipality, district, school, grouping
    /// and which participants (several exams on one day, reserve days, both).
    /// </summary>
    public class ExamDateReportDialog : ReportFilterDialog, IExamDateReport
    {
        private readonly LookUpEdit _waves;
        private readonly CheckedComboBoxEdit _gia;
        private readonly ComboBox _examType;

        public ExamDateReportDialog()
        {
            Text = "СБ-09 Даты экзаменов";
            _waves = AddLookUp("Этап:");
            _gia = AddCheckedCombo("Форма ГИА:");
            AddMoyoSelector(id => SelectedGovernment = id);
            AddAteSelector(id => SelectedArea = id);
            AddOySelector(false, () => SelectedGovernment, () => SelectedArea, ids => SelectedSchool = ids.Length > 0 ? ids[0] : (Guid?)null);
            AddGrouping(kind => RerportKind = kind);
            _examType = AddRow("Участники:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _examType.Items.AddRange(new object[] { "Все", "В резервные дни", "Несколько экзаменов в день" });
            _examType.SelectedIndex = 0;
        }

        public Guid? SelectedGovernment { get; set; }
        public Guid? SelectedArea { get; set; }
        public Guid? SelectedSchool { get; set; }

        public int? SelectedWave
        {
            get { return (int?)_waves.EditValue; }
            set { _waves.EditValue = value; }
        }

        public ReportDataType RerportKind { get; private set; }

        public ParticipantExamType PExamType
        {
            get
            {
                switch (_examType.SelectedIndex)
                {
                    case 1:
                        return ParticipantExamType.DateReserve;
                    case 2:
                        return ParticipantExamType.MultiplyExams;
                    default:
                        return ParticipantExamType.Both;
                }
            }
        }

        public List<INameEntity<int>> WavesList
        {
            set { _waves.Bind(value); }
        }

        public Gia SelectedGia
        {
            get { return GetGia(_gia); }
        }

        public List<INameEntity<int>> GiaList
        {
            set { _gia.Bind(value); }
        }
    }
}
