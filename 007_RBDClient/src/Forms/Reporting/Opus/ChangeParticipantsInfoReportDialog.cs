/*
 * Supplies the form side of a no-filter report: a dialog whose print and export buttons raise
 * OnShowReport and OnExportReport for the presenter, and whose checkbox decides NeedPreview. The
 * events are kept in private delegate fields that the click handlers invoke directly, and the
 * IView members pass through to the underlying Form.
 */
namespace RBD.Client.Forms.Reporting.Opus
{
    using System;
    using System.Windows.Forms;

    using RBD.Client.Forms.FormCommon;
    using RBD.Client.Forms.Reporting.MVP;
    using RBD.Client.Forms.Reporting.Planing.MVP;
    using RBD.Client.MVP;

    /// <summary>
    /// The change participants info report dialog.
    /// </summary>
    public partial class ChangeParticipantsInfoReportDialog : RbdForm, 
                                                             INoFilterReport
    {
        public ChangeParticipantsInfoReportDialog()
        {
            this.InitializeComponent();
        }

        #region Constants and Fields

        /// <summary>
        /// The on export report.
        /// </summary>
        private EventHandler OnExportReportProvider = (a, b) => { };

        /// <summary>
        /// The on show report.
        /// </summary>
        private EventHandler OnShowReportProvider = (a, b) => { };

        #endregion

        #region Public Events

        /// <summary>
        /// The on show report.
        /// </summary>
        public event EventHandler OnShowReport
        {
            add
            {
                // Subscribers are combined into the private field rather than into a field-like
                // event, which is what lets the button handlers raise it.
                this.OnShowReportProvider += value;
            }

            remove
            {
                this.OnShowReportProvider -= value;
            }
        }

        /// <summary>
        /// The on export report.
        /// </summary>
        public event EventHandler OnExportReport
        {
            add
            {
                this.OnExportReportProvider += value;
            }

            remove
            {
                this.OnExportReportProvider -= value;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// This explicit implementation passes IView.Enabled through to the Form's own Enabled
        /// property.
        /// </summary>
        bool IView.Enabled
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
        /// Gets or sets the form caption.
        /// </summary>
        public string FormCaption
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected region.
        /// </summary>
        public int? SelectedRegion
        {
            get;
            set;
        }

        public bool NeedPreview
        {
            get
            {
                // The checkbox starts checked, so by default NeedPreview is false and the
                // presenter takes the print path.
                return !this.cb_withoutPreview.Checked;
            }
        }
        #endregion

        event EventHandler IView.Load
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
    }
}
