/*
 * Shows one participant's interview answers as read-only. The AnswersMain setter copies the
 * record's exam, station, auditorium, name, document, status and variant into the designer's text
 * boxes, writes the mark text, and passes TestResultD to the embedded results control. The IView
 * members forward Enabled and Load to the base control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantAnswersDetailInterview : XtraUserControl, IParticipantAnswersDetail
    {
        #region Constructor

        public ParticipantAnswersDetailInterview()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public AnswersMain AnswersMain
        {
            set
            {
                // value is dereferenced with no null check, so assigning null throws before any
                // box is filled.
                tb_Exam.Text = value.Exam;
                tb_School.Text = value.StationCode.ToString();
                tb_Auditory.Text = value.AuditoriumCode;
                tb_Fio.Text = value.Fio;
                tb_SeriaDoc.Text = value.DocumentSeries;
                tb_NumberDoc.Text = value.DocumentNumber;
                tb_Status.Text = value.ProcessConditionName;
                tb_VariantNumber.Text = value.VariantCode.ToString();
                // MinDegree is cast to int before Mark5ToString turns it into the displayed mark
                // text.
                mark5StringTextEdit.Text = ((int)value.MinDegree).Mark5ToString();
                interviewResultsControl1.TestResult = value.TestResultD;
            }
        }

        public event EventHandler<CustomEventArgs<TaskType>> OnShowAnswers;

        public bool IsVoiceAnswerVisible
        {
            // The value is discarded, so this view shows nothing for voice answers whatever
            // callers pass.
            set { }
        }

        #endregion

        #region IParticipantAnswersDetail Members
        #region IView Members

        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// IView subscribers are attached straight to the control's own Load event.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }
        #endregion
        #endregion
    }
}
