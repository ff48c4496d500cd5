/*
 * Filter dialog for the stations report. Three radio buttons pick a grouping: none, MOUO or ATE.
 * Each change shows at most one dictionary selector and clears the selection of any hidden one.
 * Each selector writes its chosen Guid into SelectedMoyo or SelectedAte. The region selector stays
 * hidden until the user Ctrl-clicks a small transparent label. The chosen values are exposed
 * through public properties.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Common.EventArgs;
using RBD.Client.Forms.Dialogs;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using TORNETOR.Client.Dto.Interfaces;
using System.Security;

namespace RBD.Client.Forms.Reporting
{
    public partial class StationsControlReportDialog : RbdReportForm, IStationsControlReport
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private Label label4;
        private RadioButton radioButtonATE;
        private RadioButton radioButtonMOUO;
        private DictionarySelector AteSelector;
        private DictionarySelector MoyoSelector;
        private RadioButton radioButtonNone;
        private RegionSelectorControl sc_region;
        private Label l_easterEgg;

        /// <summary>
        /// Resolved from the container on every access, not cached. Its RegionCode limits both
        /// dictionary dialogs.
        /// </summary>
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        public StationsControlReportDialog()
            : base()
        {
            InitializeComponent();
            // SelectedRegion stays null unless the hidden selector is revealed and a region is
            // picked.
            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += () => { SelectedRegion = sc_region.SelectedRegion; };
            #region moyu
            MoyoSelector.AllowMultiselect = false;
            // SingleSelection is cast to Guid?, so a cleared selection gives null.
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            MoyoSelector.OnClick += (a, b) =>
            {
                // A new presenter is assigned on every click, using the region code current at
                // that moment.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };
            #endregion 

            #region ate
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) => { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += (a, b) =>
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };
            #endregion

            // The radio button starts unchecked, so setting it here raises
            // radioButtonNone_CheckedChanged. That hides both selectors and clears both selections
            // before the dialog is shown.
            this.radioButtonNone.Checked = true;
        }

        Guid? selectedMoyo = null;
        public Guid? SelectedMoyo { get { return selectedMoyo; } set { selectedMoyo = value; }}
        Guid? selectedAte = null;
        public Guid? SelectedAte { get { return selectedAte; } set { selectedAte = value; } }
        /// <summary>
        /// Holds enum value 0 until a radio handler first runs.
        /// </summary>
        private ReportDataType reportKind = 0;
        public ReportDataType RerportKind { get { return reportKind; } set { reportKind = value; } }
        private int? selectedRegion = null;
        public int? SelectedRegion { get { return selectedRegion; } set { selectedRegion = value; } }

        /// <summary>
        /// This handler is shared by all three radio buttons. It runs for both the button being
        /// unchecked and the one being checked, and it reads only the current Checked states, so a
        /// second call gives the same result. For example, moving from ATE to MOUO clears
        /// SelectedAte and shows only MoyoSelector.
        /// </summary>
        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            // If more than one button reads as checked, MOUO wins over ATE, and ATE wins over
            // None.
            RerportKind = this.radioButtonMOUO.Checked ? ReportDataType.MOUO : this.radioButtonATE.Checked ? ReportDataType.ATE : ReportDataType.None;

            if (this.radioButtonMOUO.Checked)
            {
                SelectedAte = null;
                AteSelector.SetSelectedValue<Guid>(null);
                AteSelector.Visible = false;
                MoyoSelector.Visible = true;
            }
            if (this.radioButtonATE.Checked)
            {
                SelectedMoyo = null;
                MoyoSelector.SetSelectedValue<Guid>(null);
                MoyoSelector.Visible = false;
                AteSelector.Visible = true;
            }
            if (this.radioButtonNone.Checked)
            {
                SelectedAte = null;
                AteSelector.SetSelectedValue<Guid>(null);
                AteSelector.Visible = false;

                SelectedMoyo = null;
                MoyoSelector.SetSelectedValue<Guid>(null);
                MoyoSelector.Visible = false;
            }
        }

        private void l_easterEgg_Click(object sender, EventArgs e)
        {
            // The check uses equality, so Ctrl alone reveals the region selector but Ctrl+Shift
            // does not. Nothing here hides the selector again.
            if (Control.ModifierKeys == Keys.Control)
            {
                sc_region.Visible = true;
            }
        }
    }
}
