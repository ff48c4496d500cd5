/*
 * A worker search section that limits station workers by their exam assignments. It has a mode
 * drop-down and two check lists, waves and exams, which Bind fills from DatWaves and DatExams.
 * BuildParams emits one EXISTS over rbd_StationWorkerOnExam joined to rbd_StationsExams. The
 * checked exams and waves are passed as list parameters, and the mode chooses whether the
 * assignment's AuditoriumID must be set or empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems
{
    /// <summary>
    /// Назначения работника ППЭ на отмеченные экзамены (этапы): назначенных в ППЭ, назначенных и не
    /// рассаженных по аудиториям, рассаженных.
    /// </summary>
    public class WorkerSearchExamControl : WorkerSearchSection
    {
        private readonly ComboBox _mode;
        private readonly CheckedListBox _exams;
        private readonly CheckedListBox _waves;

        public WorkerSearchExamControl()
        {
            _mode = AddRow("Условие", EnumCombo(typeof(WorkerSearchStationExam)));
            _waves = AddRow("Этапы", NameList());
            _exams = AddRow("Экзамены", NameList());
        }

        public override void Bind()
        {
            Fill(_waves, DatWaves.FindNameEntityAll());
            Fill(_exams, DatExams.FindNameEntityAll());
        }

        [DefaultValueControl(WorkerSearchStationExam.AssignedToStation), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkerSearchStationExam StationExam
        {
            get { return (WorkerSearchStationExam)EnumValue(_mode); }
            set { SetEnumValue(_mode, (int)value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] Exams
        {
            get { return Checked(_exams); }
            set { Check(_exams, value); }
        }

        [DefaultValueControl(null), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] WaveCode
        {
            get { return Checked(_waves); }
            set { Check(_waves, value); }
        }

        public override bool HasChange
        {
            // Only the check lists count: with nothing checked the section adds no condition,
            // whatever the mode.
            get { return Exams.Length > 0 || WaveCode.Length > 0; }
        }

        public override void ClearForm()
        {
            StationExam = WorkerSearchStationExam.AssignedToStation;
            // Both properties get the same empty array, which unchecks both lists.
            Exams = WaveCode = new int[0];
        }

        protected override string BuildParams(IDictionary<string, object> values)
        {
            if (!HasChange) return string.Empty;
            var exams = string.Empty;
            if (Exams.Length > 0)
            {
                // Exams and waves are ANDed: with both checked, an assignment must be to a checked
                // exam that also belongs to a checked wave.
                exams += " and se.ExamGlobalID in (:wExams)";
                values["wExams"] = Exams;
            }
            if (WaveCode.Length > 0)
            {
                exams += " and se.ExamGlobalID in (select de.ExamGlobalID from dat_Exams de where de.WaveCode in (:wWaves))";
                values["wWaves"] = WaveCode;
            }
            // AssignedToStation, or any other mode, adds no auditorium test, so any assignment
            // matches.
            var placed = StationExam == WorkerSearchStationExam.AssignedToStationAndPlaced
                ? " and we.AuditoriumID is not null"
                : StationExam == WorkerSearchStationExam.AssignedToStationButNotPlaced ? " and we.AuditoriumID is null" : string.Empty;
            // Argument {1} (the exam tests) comes before {0} (the auditorium test). For example,
            // with exam 5 checked and AssignedToStationButNotPlaced, the inner query ends
            // "w.StationWorkerID and se.ExamGlobalID in (:wExams) and we.AuditoriumID is null) and
            // ", with wExams = [5].
            return string.Format(@" exists (select 1 from rbd_StationWorkerOnExam we
                        join rbd_StationsExams se on se.StationsExamsID = we.StationsExamsID
                        where we.StationWorkerID = w.StationWorkerID{1}{0}) and ", placed, exams);
        }
    }
}
