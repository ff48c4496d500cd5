/*
 * The dialog gathers filter choices for a participant report and exposes them as properties for a
 * presenter to read. Each dictionary selector copies its single selection into a Guid? property
 * when chosen. Each also gets a fresh dictionary presenter whenever it is clicked. The radio
 * buttons share one handler that maps the checked button to RerportKind. The region selector
 * starts hidden and appears only after a Control-click on the small label.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Services.Reporting;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting
{
    public partial class ParticipantControlReportDialog : RBD.Client.Forms.FormCommon.RbdReportForm, IParticipantControlReport
    {
        public ParticipantControlReportDialog()
        {
            InitializeComponent();

            // The designer title contains a {0} placeholder, which this fills with the exam name.
            Text = string.Format(Text, "ГИА (ЕГЭ)");

            sc_region.Visible = false;
            sc_region.Init();
            sc_region.OnSelect += () =>
                                  {
                                      SelectedRegion = sc_region.SelectedRegion;
                                  };

            selGovernment.AllowMultiselect = false;
            selGovernment.OnSelect += new EventHandler(delegate { SelectedGovernment = (Guid?)selGovernment.SingleSelection; });
            selGovernment.OnClick += delegate
                                    {
                                        // A new presenter is built on every click, so
                                        // Key.RegionCode is read at that moment rather than once
                                        // at construction.
                                        selGovernment.Presenter = new GovernmentsDictionaryDialogPresenter(
                                            typeof(CommonDictionaryDialog), Key.RegionCode);
                                    };

            selArea.AllowMultiselect = false;
            selArea.OnSelect += new EventHandler(delegate { SelectedArea = (Guid?)selArea.SingleSelection; });
            selArea.OnClick += delegate
                              {
                                  selArea.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog),
                                                                                         Key.RegionCode);
                              };

            selSchool.AllowMultiselect = false;
            selSchool.OnSelect += new EventHandler(delegate { SelectedSchool = (Guid?)selSchool.SingleSelection; });
            selSchool.OnClick += delegate
                                {
                                    // SelectedGovernment and SelectedArea are read at click time,
                                    // so the school dialog gets whatever was chosen before the
                                    // click, including null if nothing was chosen.
                                    selSchool.Presenter = new SchoolsDictionaryDialogPresenter(
                                        typeof(SchoolDictionaryDialog), SelectedGovernment, SelectedArea);
                                };

            // No button is checked in the designer, so this change fires the shared handler and
            // sets RerportKind to None before the dialog is shown.
            rbNone.Checked = true;
        }

        public Guid? SelectedGovernment { get; set; }

        public Guid? SelectedArea { get; set; }

        public Guid? SelectedSchool { get; set; }

        #region IParticipantControlReport Members

        public ReportDataType RerportKind { get; set; }

        public int? SelectedRegion { get; set; }
        #endregion

        protected IKeyCode Key
        {
            // The container resolves the key on every access; nothing is cached here.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
            // Within one group only one radio button is checked. The handler fires for both the
            // button losing the check and the one gaining it, and both calls end with the same
            // value.
            RerportKind = rbGovernment.Checked ? ReportDataType.MOUO :
            rbArea.Checked ? ReportDataType.ATE :
            rbSchool.Checked ? ReportDataType.School :
            rbRoom.Checked ? ReportDataType.Room : ReportDataType.None;
        }

        private void l_easterEgg_Click(object sender, System.EventArgs e)
        {
            // The test is exact equality, so Control alone counts, while Control with Shift or Alt
            // does not reveal the region selector.
            if (ModifierKeys == Keys.Control)
            {
                sc_region.Visible = true; 
            }
        }
    }
}
