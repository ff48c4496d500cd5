/*
 * Filter dialog for the station places report. It exposes the two dictionary selections, the
 * detail and split flags and the grouping kind through IStationPlacesReport properties that a
 * presenter reads. The constructor hooks each control's event so that it copies the control's
 * current value into the matching property, rather than the properties reading the controls on
 * demand. Each selector gets a new region-scoped dictionary presenter when clicked.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.MVP;
using RBD.Common;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Reporting
{
    public partial class StationPlacesReportDialog : RbdReportForm, IStationPlacesReport
    {
        public StationPlacesReportDialog()
        {
            InitializeComponent();

            // These match the unchecked initial state of both check boxes, since their handlers
            // only fire on a change.
            StationDetailed = false;
            DoubleGroup = false;

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += delegate { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // A new presenter is created on every click, using the region code resolved through
            // Key at that moment.
            MoyoSelector.OnClick += delegate
                                        {
                                            MoyoSelector.Presenter =
                                                new GovernmentsDictionaryDialogPresenter(typeof (CommonDictionaryDialog),
                                                                                         Key.RegionCode);
                                        };

            AteSelector.AllowMultiselect = false;
            AteSelector.OnSelect += delegate { SelectedAte = (Guid?)AteSelector.SingleSelection; };
            AteSelector.OnClick += delegate { AteSelector.Presenter = new AreasDictionaryDialogPresenter(typeof (CommonDictionaryDialog), Key.RegionCode); };

            // Only the government button is handled. Both radio buttons sit in the same group box,
            // so when it becomes unchecked the area button is the one chosen, and ATE is set.
            radioButtonGovernment.CheckedChanged += delegate { RerportKind = radioButtonGovernment.Checked ? ReportDataType.MOUO : ReportDataType.ATE; };
            checkBoxStationDetailed.CheckedChanged += delegate { StationDetailed = checkBoxStationDetailed.Checked; };
            checkBoxDoubleGroup.CheckedChanged += delegate { DoubleGroup = checkBoxDoubleGroup.Checked; };

            // This is set after the handlers are attached so that CheckedChanged fires and
            // RerportKind starts as MOUO, matching the checked button.
            radioButtonGovernment.Checked = true;
        }

        # region "Implement IView"

        /// <summary>
        /// These explicit IView members forward to the form's own Enabled property and Load event.
        /// </summary>
        bool IView.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        event EventHandler IView.Load
        {
            add { base.Load += value; }
            remove { base.Load -= value; }
        }

        #endregion

        # region "Implementation IStationPlacesReport"

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedAte { get; set; }

        public bool StationDetailed { get; set; }

        public bool DoubleGroup { get; set; }

        public ReportDataType RerportKind { get; set; }

        #endregion

        /// <summary>
        /// Интерфейс доступа к классификаторам
        /// </summary>
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        #region Dispose

        /// <summary>
        /// Освобождение памяти.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
