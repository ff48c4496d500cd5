/*
 * Dialog that collects the К-01В filters and exposes them through IStationAppointmentReport for
 * the presenter to read. The selector controls do not feed the presenter directly: their OnSelect
 * handlers copy the chosen wave, exam date, government or area into plain properties, while
 * ExamIds and SelectedSubjectCode are read live from the exam-date selector. A radio pair switches
 * between a government (МСУ) and an area (АТЕ) filter and clears the other one, so at most one
 * territory id is set.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Collect.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using System.Windows.Forms;
using RBD.Common.Enums;
using RBD.Client.Common.Exceptions;
using RBD.Client.Forms.Reporting.Planing;
using RBD.Client.Forms.Dialogs;

namespace RBD.Client.Forms.Reporting.Collect
{
    public partial class StationExamsTechnologyReportDialog : RbdReportForm, IStationAppointmentReport
    {
        /// <summary>
        /// Resolved from the container on each access; it supplies the region code that scopes both
        /// dictionary dialogs.
        /// </summary>
        protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }


        public StationExamsTechnologyReportDialog()
        {
            InitializeComponent();
            this.examDateSelector.ShowGiaSelector(false, this.examDateSelector);
            this.examDateSelector.ShowSubjectSelector(true, this.examDateSelector);

            this.examDateSelector.Init(true);
            // SelectedWave and SelectedExamDate stay null until this fires, and a null date is
            // what the presenter's check rejects.
            this.examDateSelector.OnSelect += new ExamDateSelectorControl.OnExamDateSelect(() =>
                {
                    this.SelectedWave = this.examDateSelector.SelectedWave;
                    this.SelectedExamDate = this.examDateSelector.SelectedExamDate;
                });

            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.OnSelect += (a, b) =>
            {
                this.SelectedGovernment = (Guid?)this.MoyoSelector.SingleSelection;
            };
            this.MoyoSelector.OnClick += (a, b) =>
            {
                // A fresh dictionary presenter is attached on each click, scoped to the region
                // taken from Key.
                this.MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null);
            };

            this.AteSelector.AllowMultiselect = false;
            this.AteSelector.OnSelect += (a, b) =>
            {
                this.SelectedArea = (Guid?)this.AteSelector.SingleSelection;
            };
            this.AteSelector.OnClick += (a, b) =>
            {
                this.AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            };

            // Only this button has a handler; both radios share territoryFilterPanel, so checking
            // АТЕ unchecks МСУ and runs the else branch here.
            this.radioButtonMOUO.CheckedChanged += (a, b) =>
            {
                this.RerportKind = this.radioButtonMOUO.Checked ? ReportDataType.GetPrintQr : ReportDataType.GetPrintQr_AteSplit;
                if (this.radioButtonMOUO.Checked)
                {
                    this.SelectedArea = null;
                    this.AteSelector.SetSelectedValue<Guid>(null);
                    this.AteSelector.Visible = false;
                    this.MoyoSelector.Visible = true;
                }
                else
                {
                    this.SelectedGovernment = null;
                    this.MoyoSelector.SetSelectedValue<Guid>(null);
                    this.MoyoSelector.Visible = false;
                    this.AteSelector.Visible = true;
                }

            };
            // Checked starts false, so this fires the handler once, setting RerportKind to
            // GetPrintQr and hiding the АТЕ selector.
            this.radioButtonMOUO.Checked = true;
        }

        #region IStationAppointmentReport

        public int? SelectedWave { get; set; }

        public string SelectedExamDate { get; set; }

        public Guid? SelectedGovernment { get; set; }

        public Guid? SelectedArea { get; set; }

        public ReportDataType RerportKind { get; set; }

        public int[] ExamIds
        {
            get
            {
                return this.examDateSelector.GetExamIds();
            }
        }

        public void SetWindowCaption(string caption)
        {
            this.Text = caption;
        }

        /// <summary>
        /// Shrinks the form by the panel height (100 in the designer) so no empty space is left
        /// where the panel was.
        /// </summary>
        public void HideTerritoryFilter()
        {
            this.territoryFilterPanel.Visible = false;
            this.Height -= this.territoryFilterPanel.Height;
        }

        public int? SelectedSubjectCode 
        {
            get
            {
                return examDateSelector.SelectedSubjectCode;
            }
        }

        #endregion
    }
}
