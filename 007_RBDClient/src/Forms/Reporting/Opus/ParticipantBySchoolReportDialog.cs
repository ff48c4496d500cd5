/*
 * Collects the filters for a participant-by-school report: an MSU, an ATE and a school picked from
 * dictionary dialogs, an exam, and how the report is split. Selectors and radio buttons write into
 * public properties as the user acts, so the properties always hold the current choices.
 */
using System;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Reporting;
using RBD.Client.Forms.Reporting.Opus.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Client.Common.Entity.Reporting.Opus;

namespace RBD.Client.Forms.Reporting.Opus
{
    public partial class ParticipantBySchoolReportDialog : RbdReportForm, IParticipantBySchoolReport
    {
        public ParticipantBySchoolReportDialog()
        {   

            InitializeComponent();

            this.MoyoSelector.Title = "Справочник МСУ";
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.OnSelect += delegate { this.SelectedMoyo = (Guid?)this.MoyoSelector.SingleSelection; };
            // The presenter is built on each click, so the region code is read from Key at the
            // moment the dictionary opens.
            this.MoyoSelector.OnClick += delegate { this.MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), this.Key.RegionCode, null); };

            this.AteSelector.Title = "Справочник АТЕ";
            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.OnSelect += delegate { this.SelectedAte = (Guid?)this.AteSelector.SingleSelection; };
            this.AteSelector.OnClick += delegate { this.AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), this.Key.RegionCode); };

            this.OySelector.Title = "Справочник ОО";
            this.OySelector.AllowMultiselect = false;
            this.OySelector.OnSelect += delegate { this.SelectedOy = (Guid?)this.OySelector.SingleSelection; };
            // The school dialog receives the current SelectedMoyo and SelectedAte, which stay null
            // until those selectors are used.
            this.OySelector.OnClick += delegate { this.OySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), this.SelectedMoyo, this.SelectedAte); };

            this.examSelector.OpusInit();
            this.examSelector.OnSelect += delegate { this.SelectedExam = this.examSelector.SelectedExam; };

            // The split handler is already attached in InitializeComponent, so this sets
            // RerportKind to OpusNotSplit before the dialog is shown.
            this.radioButtonNotSplit.Checked = true;
        }

        #region IParticipantBySchoolReport Members

        public Guid? SelectedMoyo { get; set; }
        public Guid? SelectedAte { get; set; }
        public Guid? SelectedOy { get; set; }
        public int? SelectedExam { get; set; }
        public ReportDataType RerportKind { get; set; }

        /// <summary>
        /// Resolved from the container on every read and not cached.
        /// </summary>
        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        #endregion


        /// <summary>
        /// All three radio buttons share this handler, and it fires for both the cleared and the
        /// newly checked button. It tests Checked rather than the sender, so every call leaves
        /// RerportKind matching the button that is on.
        /// </summary>
        private void split_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNotSplit.Checked) RerportKind = ReportDataType.OpusNotSplit;
            if (radioButtonGovernment.Checked) RerportKind = ReportDataType.OpusMoyo;
            if (radioButtonArea.Checked) RerportKind = ReportDataType.OpusArea;           
        }
    }
}
