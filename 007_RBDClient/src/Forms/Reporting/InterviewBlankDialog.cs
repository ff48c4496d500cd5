/*
 * Dialog view for printing interview blanks. It hides the inherited export button, relabels the
 * show button as print, and wires a school selector whose chosen schools' participant counts are
 * summed into the base blank count. The presenter reads wave, exam and base count from the
 * controls, while subject, additional count, duplex and writing-blank count are fixed. It writes
 * remaining and used code counts back into two read-only spin editors. A new school presenter is
 * built on each selector click, so it always sees the current exam selection.
 */
using System;
using System.Linq;
using RBD.Common;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting
{
    public partial class InterviewBlankDialog : RbdReportForm, IOpusBlank, IReportView
    {
        public InterviewBlankDialog()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it uses the exam date selector and
            // participant selector created there.
            ParticipantCalculateSelectorInitialize();
            exportSimpleButton.Visible = false;
            showSimpleButton.Text = "Печать";
        }

        /// <summary>
        /// Resolved from the container on every access, so each use of Key below makes a fresh
        /// lookup.
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); } }

        public long RemainingCodes
        {
            set { remainingCodesSpinEdit.Value = value; }
        }

        public long UsedCodes
        {
            set { seUsedCnt.Value = value; }
        }

        public event Action ShowParticipantCalculateSelector;

        public IDictionaryPresenter ParticipantCalculatePresenter
        {
            set { participantCalculateSelector.Presenter = value; }
        }

        public int? SelectedWave
        {
            get { return examDateSelector.SelectedWave; }
        }

        public Guid SelectedGovernment { get; set; }

        public int? SelectedExam
        {
            // Only the first exam id returned by the date selector is used, even if several are
            // available.
            get { return examDateSelector.GetExamIds().FirstOrDefault(); }
        }

        public int? SelectedSubject { get { return 20; } }

        public int SelectedBaseCount
        {
            // The cast drops any fraction; the designer limits the editor to whole values from 1
            // to 99999.
            get { return (int)seBaseCount.Value; }
        }

        public int SelectedAdditionalCount
        {
            get { return 0; }
        }

        public bool DuplexPrint { get { return false; } }

        /// <summary>
        /// Установленное количество бланков
        /// </summary>
        public virtual int SetedWritingBlankCount
        {
            get { return 1; }
        }

        protected virtual void ParticipantCalculateSelectorInitialize()
        {
            this.examDateSelector.Init(false);
            participantCalculateSelector.Title = "Справочник ОО";
            participantCalculateSelector.AllowMultiselect = true;
            participantCalculateSelector.OnSelect += ParticipantCalculateSelectorOnSelect;
            // The MOYO id is passed only when Key.IsMoyo and the OY id only when Key.IsSchool,
            // otherwise null; a missing exam becomes 0.
            participantCalculateSelector.OnClick += (a, b) =>
                participantCalculateSelector.Presenter = new SchoolsWithAppointmentParticipantsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog)
                , Key.IsMoyo ? Key.MOYOId : (Guid?)null, Key.IsSchool ? Key.OYId : (Guid?)null,
                this.SelectedExam ?? 0, Key.IsValnoren);
        }

        protected void ParticipantCalculateSelectorOnSelect(object sender, EventArgs e)
        {
            // Sums SchoolParticipantCount over the entries marked Choose. For example, chosen
            // schools with 12 and 30 participants give 42, which is shown in the selector text and
            // becomes the base blank count.
            var result = participantCalculateSelector.Presenter.ObjectsList.Where(x => ((RbdSchoolsDictionaryEntry)x).Choose).Sum(x => ((RbdSchoolsDictionaryEntry)x).SchoolParticipantCount);
            participantCalculateSelector.Text = string.Format("Количество - {0}", result);
            seBaseCount.Value = result;
        }
    }
}
