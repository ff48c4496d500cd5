/*
 * Shows one participant's exam result read-only across two tabs: assigning AnswersMain copies its
 * fields into the editors, and the two "Баллы" buttons raise OnShowAnswers with TaskType.B or
 * TaskType.C so a subscriber can open the per-task scores for that answer type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantAnswersDetail : DevExpress.XtraEditors.XtraUserControl, IParticipantAnswersDetail
    {

        public ParticipantAnswersDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; the control keeps no reference to the entity, so every display change needs
        /// a new assignment.
        /// </summary>
        public AnswersMain AnswersMain
        {
            set
            {
                tb_Exam.Text = value.Exam;
                tb_School.Text = value.SchoolCode.ToString();
                tb_Station.Text = value.StationCode.ToString();
                tb_Auditory.Text = value.AuditoriumCode;
                tb_Fio.Text = value.Fio;
                tb_SeriaDoc.Text = value.DocumentSeries;
                tb_NumberDoc.Text = value.DocumentNumber;
                tb_Status.Text = value.ProcessConditionName;
                tb_VariantNumber.Text = value.VariantCode.ToString();
                // The check box is ticked only when MinDegree, taken as an int, exceeds 2: a value
                // of 3 ticks it, while 2 leaves it clear.
                cb_MinDegree.Checked = (int)value.MinDegree > 2;
                tb_PrimaryB.Text = value.PrimaryMarkBText;
                tb_PrimaryC.Text = value.PrimaryMarkCText;
                tb_Primary.Text = value.PrimaryMark.ToString();
                // Appends a percent sign, so 75 shows as "75%".
                tb_PercentMark.Text = string.Format("{0}%", value.PercentMark);
                tb_Mark100.Text = value.Mark100.ToString();
            }
        }

        public event EventHandler<CustomEventArgs<TaskType>> OnShowAnswers;

        public bool IsVoiceAnswerVisible
        {
            set { }
        }

        private void bt_BallB_Click(object sender, EventArgs e)
        {
            // With no subscriber attached, a click does nothing.
            if (OnShowAnswers != null)
            {
                OnShowAnswers(this, new CustomEventArgs<TaskType>(TaskType.B));
            }
        }

        private void bt_BallC_Click(object sender, EventArgs e)
        {
            if (OnShowAnswers != null)
            {
                OnShowAnswers(this, new CustomEventArgs<TaskType>(TaskType.C));
            }
        }
    }
}
