/*
 * Dialog view that collects the filter for a participant results report: one MSU, one ATE and one
 * OO picked through dictionary selectors, an exam wave from a lookup, a breakdown level and a
 * seating principle. Each choice lands in a public property exposed through the report view
 * interface, and the radio buttons are turned into ReportDataType and LimitPotencial values by
 * their CheckedChanged handlers. Dictionary presenters are built on each selector click, so the OO
 * dictionary sees the MSU and ATE chosen at that moment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Reporting
{
    public partial class PResultReportDialog: RbdReportForm, IPResultReport
    {
        public PResultReportDialog()
        {
            InitializeComponent();

            #region Инициализация контролов

            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            // Casts the selector's single selection to Guid?, so the property stays null until
            // something is picked.
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            MoyoSelector.OnClick +=
                (a, b) =>
                    {
                        MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode);
                    };

            AteSelector.Title = "Справочник АТЕ";
            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += (a, b) => 
            {
                SelectedAte = (Guid?)AteSelector.SingleSelection;
            };
            AteSelector.OnClick +=
                (a, b) =>
                {
                    AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
                };

            OySelector.Title = "Справочник OО";
            OySelector.AllowMultiselect = false;
            OySelector.OnSelect += (a, b) => { SelectedOy = (Guid?)OySelector.SingleSelection; };
            OySelector.OnClick +=
                (a, b) =>
                {

                    // Built anew on every click from the current SelectedMoyo and SelectedAte, so
                    // changing MSU or ATE later affects the next opening of the OO dictionary.
                    OySelector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedMoyo, SelectedAte);
                };
            // The handlers were wired in InitializeComponent, so setting these defaults runs them:
            // RerportKind becomes Naz05Total and IsLimitPotencial becomes null.
            this.radioButtonNotSplit.Checked = true;
            rbAll.Checked = true;
            #endregion


        }
        #region IPResultReport Members v

        #region Properties v
        public Nullable<System.Guid> SelectedMoyo { get; set; }

        public Nullable<System.Guid> SelectedOy { get; set; }

        public Nullable<System.Guid> SelectedAte { get; set; }

        public string SelectedWave 
        {
            // Returns the lookup's value as text, or null when no wave is chosen.
            get { return wavelookUp.EditValue != null ? wavelookUp.EditValue.ToString() : null; }
            set { wavelookUp.EditValue = value; }
        }

        public Nullable<LimitPotencial> IsLimitPotencial { get; set; }

        public List<INameEntity<string>> WavesList
        {
            set
            {
                wavelookUp.Bind(value);
            }
        }

        public ReportDataType RerportKind { get; set; }

        #endregion

        #region Properties ^
        #endregion

        #region Methods v

        protected IKeyCode Key
        {
            get
            {
                // Resolved from the container on every read; its region code is passed to the MSU
                // and ATE dictionary presenters.
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        #endregion

        #region Methods ^

        #endregion

        #endregion

        #region IView Members

        bool RBD.Client.MVP.IView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Forwards the interface's Load to the form's own Load event, so presenters subscribing
        /// through IView run when the form loads.
        /// </summary>
        event EventHandler RBD.Client.MVP.IView.Load
        {
            add
            {
                this.Load += value;
            }
            remove
            {
                this.Load -= value;
            }
        }

        #endregion

        /// <summary>
        /// Shared by all five breakdown buttons; the kind follows whichever button is checked when
        /// the event fires, and it keeps its previous value if none is.
        /// </summary>
        private void split_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNotSplit.Checked)
                RerportKind = ReportDataType.Naz05Total;
            if (radioButtonGovernment.Checked)
                RerportKind = ReportDataType.Naz05Moyo;
            if (radioButtonArea.Checked)
                RerportKind = ReportDataType.Naz05Ate;
            if (radioButtonSchool.Checked)
                RerportKind = ReportDataType.Naz05Oy;
            if (radioButtonRoom.Checked)
                RerportKind = ReportDataType.Naz05Classroom;

        }

        /// <summary>
        /// Shared by the three seating buttons: all participants gives null, specialised gives
        /// Special, ordinary gives None.
        /// </summary>
        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAll.Checked)
                IsLimitPotencial = null;
            if (rbSpec.Checked)
                IsLimitPotencial = LimitPotencial.Special;
            if (rbNormal.Checked)
                IsLimitPotencial = LimitPotencial.None;
        }
     
    }
}
