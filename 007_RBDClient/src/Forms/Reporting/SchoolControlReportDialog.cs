/*
 * Filter dialog for the PF04 school report. It keeps the grouping kind, SelectedMoyo, SelectedAte
 * and region in fields exposed through ISchoolControlReport, which SchoolControlPresenter reads.
 * Three radio buttons share one handler that sets the kind, shows only the matching dictionary
 * selector and clears the other choice. The region selector stays hidden until a Ctrl-click on a
 * small label.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting
{
    public partial class SchoolControlReportDialog : RbdReportForm, ISchoolControlReport
    {
        private Guid? selectedMoyo;
        private Guid? selectedAte;
        private ReportDataType rerportKind;
        private int? selectedRegion;

        public SchoolControlReportDialog()
        {
            InitializeComponent();
            // The region selector starts hidden but is initialised and wired here, so it works
            // once the label reveals it.
            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += () =>
            {
                SelectedRegion = sc_region.SelectedRegion;
            };
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (x, y) =>
            {
                SelectedMoyo = (Guid?)MoyoSelector.SingleSelection;
            };
            MoyoSelector.OnClick += (x, y) =>
            {
                // A new dictionary presenter is built on each click, scoped to the region code
                // from the container key rather than to SelectedRegion.
                MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (x, y) =>
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick += (x, y) =>
            {
                AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };
            // The designer leaves this button unchecked, so checking it raises CheckedChanged. The
            // handler then runs once, hiding both selectors and setting kind None.
            radioButtonNone.Checked = true;
        }

        public Guid? SelectedMoyo
        {
            get
            {
                return selectedMoyo;
            }
            set
            {
                selectedMoyo = value;
            }
        }
        public Guid? SelectedAte
        {
            get
            {
                return selectedAte;
            }
            set
            {
                selectedAte = value;
            }
        }

        public ReportDataType RerportKind
        {
            get
            {
                return rerportKind;
            }
            set
            {
                rerportKind = value;
            }
        }

        public int? SelectedRegion
        {
            get
            {
                return selectedRegion;
            }
            set
            {
                selectedRegion = value;
            }
        }

        /// <summary>
        /// Resolved from the container on every access and not cached.
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); }
        }

        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            // Each button calls this handler both when it is checked and when it is unchecked. The
            // handler reads the current state of all three buttons, so the result is the same
            // whichever call comes last.
            RerportKind = radioButtonMOUO.Checked ? ReportDataType.MOUO : radioButtonATE.Checked ? ReportDataType.ATE : ReportDataType.None;
            if (radioButtonMOUO.Checked)
            {
                // Clearing the hidden selector stops a stale filter reaching the report; e.g.
                // switching to the MOUO button leaves SelectedAte null for GetItems.
                SelectedAte = null;
                AteSelector.SetSelectedValue((INameEntity<Guid>)null);
                AteSelector.Visible = false;
                MoyoSelector.Visible = true;
            }
            if (radioButtonATE.Checked)
            {
                SelectedMoyo = null;
                MoyoSelector.SetSelectedValue((INameEntity<Guid>)null);
                MoyoSelector.Visible = false;
                AteSelector.Visible = true;
            }
            if (radioButtonNone.Checked)
            {
                SelectedAte = null;
                AteSelector.SetSelectedValue((INameEntity<Guid>)null);
                AteSelector.Visible = false;
                SelectedMoyo = null;
                MoyoSelector.SetSelectedValue((INameEntity<Guid>)null);
                MoyoSelector.Visible = false;
            }
        }

        private void l_easterEgg_Click(object sender, EventArgs e)
        {
            // Only the Ctrl key alone counts, so Ctrl+Shift does nothing. Once shown, the region
            // selector stays visible.
            if(Control.ModifierKeys == Keys.Control)
            {
                sc_region.Visible = true;
            }
        }
    }
}
