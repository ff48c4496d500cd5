/*
 * Collects the filters for the worker duplicate report: a government, a school, an optional
 * region, four duplicate-check types and two loose-matching options. The properties are what the
 * report reads. Checkbox handlers copy the control states into them, and the selector events store
 * the chosen identifiers. The school selector's dictionary is built on click from the currently
 * selected government. The region selector stays hidden until the label is clicked with Control
 * held.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Components;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.FormatControl.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.FormatControl
{
    /// <summary>
    /// Диалог печати отчета для ПФ-12
    /// </summary>
    public partial class SWorkerDublicationDialog : RbdReportForm, ISWorkerDublicationReport
    {
        public SWorkerDublicationDialog()
        {
            InitializeComponent();

            // SelectedRegion changes only through this OnSelect handler, so it stays null unless
            // the hidden selector is revealed and used.
            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += () => SelectedRegion = sc_region.SelectedRegion;

            // These defaults match the designer states: the four check-type boxes start checked
            // and the two loose options start unchecked. The properties change only when a box
            // raises CheckedChanged.
            FIODoc = true;
            TypeDoc = true;
            FIOCode = true;
            FIOBirthYear = true;
            WithoutWhiteSpaces = false;
            CharMerge = false;

            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) => SelectedGovernment = (Guid?)MoyoSelector.SingleSelection;
            MoyoSelector.OnClick += (a, b) =>
            {
                // A new presenter is created on every click, built with the region code from Key.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null);
            };

            OySelector.Title = "Справочник ОО";
            OySelector.AllowMultiselect = false;
            OySelector.OnSelect += (a, b) => SelectedSchool = (Guid?)OySelector.SingleSelection;
            OySelector.OnClick += (a, b) =>
            {
                // SelectedGovernment is read at click time, so it is null if no government has
                // been picked yet.
                OySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedGovernment, null);
            };
        }

        public Guid? SelectedGovernment { get; set; }

        public Guid? SelectedSchool { get; set; }

        public int? SelectedRegion { get; set; }

        public bool FIODoc { get; set; }

        public bool TypeDoc { get; set; }

        public bool FIOCode { get; set; }

        public bool FIOBirthYear { get; set; }

        public bool WithoutWhiteSpaces { get; set; }

        public bool CharMerge { get; set; }

        /// <summary>
        /// Код для различения регионов
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get
            {
                // The key is resolved from the container on every access.
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }

        private void dublicatesType_CheckedChanged(object sender, EventArgs e)
        {
            // All four boxes are read, not just the sender, so any toggle resyncs every flag.
            FIODoc = cb_FIODoc.Checked;
            TypeDoc = cb_TypeDoc.Checked;
            FIOCode = cb_FIOCode.Checked;
            FIOBirthYear = cb_FIOBirthYear.Checked;
        }

        private void findType_CheckedChanged(object sender, EventArgs e)
        {
            WithoutWhiteSpaces = cb_WithoutWhiteSpaces.Checked;
            CharMerge = cb_CharMerge.Checked;
        }

        private void l_easterEgg_Click(object sender, EventArgs e)
        {
            // This is an equality test, so Control alone matches, while Control+Shift does not.
            if (ModifierKeys == Keys.Control)
            {
                sc_region.Visible = true;
            }
        }

    }
}
