/*
 * Shows certificate records in a grid beside a set of detail editors, and exposes them through
 * ICertificateCard. Most user actions (card buttons, toolbar group actions, the worker button and
 * the download link) raise parameterless events with this control as sender, so subscribers must
 * read the view's properties to learn what changed. The properties read and write the editor
 * controls directly, so they always reflect what is on screen. Row selection lives in each
 * CertificateDto's Choose flag, which is shared by the cell click handler, GridSelectAll and
 * GetSelectedItems. SwitchToMode enables or hides editors and card buttons according to view mode.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using Permissions = RBD.Client.Common.Enums.Permissions;
using RBD.Common.Enums;

#endregion

namespace RBD.Client.Forms.Controls
{
    [SecureAccess(ObjectType = SecureObjectType.ppe_station_card,
        AvailablePermissions = Permissions.Insert | Permissions.Delete | Permissions.Update)]
    [IgnoreSaveSettings]
    public partial class CertificatesCardControl : UserControlSbor, ICertificateCard
    {
        public CertificatesCardControl()
        {
            InitializeComponent();
            // SetupControls receives the tab control, the card buttons and the grid before the
            // handlers below are attached to them.
            SetupControls(extraTabControl, cardButtonsControl1, gridCertificates);
            gridViewCertificates.Click += gridControl1_Click;
            gridViewCertificates.MouseLeave += gridViewStationWorkers_MouseLeave;
            cardButtonsControl1.OnPreviousClick += cardButtonsControl1_OnPreviousClick;
            cardButtonsControl1.OnNextClick += cardButtonsControl1_OnNextClick;
            cardButtonsControl1.OnMarkBadClick += cardButtonsControl1_OnMarkBadClick;
        }

        private void cardButtonsControl1_OnMarkBadClick(object sender, EventArgs e)
        {
            // The null check keeps the raise from throwing when no one has subscribed; every event
            // in this control follows the same pattern and passes EventArgs.Empty.
            if (OnMarkBad != null)
            {
                OnMarkBad(this, EventArgs.Empty);
            }
        }

        private void cardButtonsControl1_OnPreviousClick(object sender, EventArgs e)
        {
            if (OnPreviousStatus != null)
            {
                OnPreviousStatus(this, EventArgs.Empty);
            }
        }

        private void cardButtonsControl1_OnNextClick(object sender, EventArgs e)
        {
            if (OnNextStatus != null)
            {
                OnNextStatus(this, EventArgs.Empty);
            }
        }

        private void gridControl1_Click(object sender, EventArgs e)
        {
            // The cursor position is read at click time and converted with this control's
            // PointToClient before the view hit-tests it.
            var pt = PointToClient(Control.MousePosition);
            var info = gridViewCertificates.CalcHitInfo(pt);

            // Only clicks inside a Choose cell toggle selection; clicks on other columns, headers
            // or empty space do nothing.
            if (info != null && info.InRowCell && info.Column.FieldName == "Choose")
            {
                var row = gridViewCertificates.GetRow(info.RowHandle) as CertificateDto;
                // Writing through SetRowCellValue rather than the DTO lets the view see the edit;
                // a row whose Choose is false becomes true, and the reverse. UpdateSummary then
                // recalculates the grid summaries.
                gridViewCertificates.SetRowCellValue(info.RowHandle, "Choose", !row.Choose);
                gridViewCertificates.UpdateSummary();
            }
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            // The two selection actions act on the grid locally through GridSelectAll, while the
            // other four only raise events.
            Toolbar.AddGroupAction(ContentToolbarActions.SelectAll, "Выделить все", (o, e) => GridSelectAll(true));
            Toolbar.AddGroupAction(ContentToolbarActions.UnselectAll, "Отменить выделение", (o, e) => GridSelectAll(false));
            Toolbar.AddGroupAction(ContentToolbarActions.PEPFirstReceivedValnoren, (o, e) => FirstReceivedValnoren());
            Toolbar.AddGroupAction(ContentToolbarActions.PEPTokenList, (o, e) => PrintRegisterList());
            Toolbar.AddGroupAction(ContentToolbarActions.PEPVedomost, (o, e) => VedomostLoad());
            Toolbar.AddGroupAction(ContentToolbarActions.PEPReceivedValnoren, (o, e) => ReceivedValnoren());
        }

        private void FirstReceivedValnoren()
        {
            if (OnFirstReceivedValnoren != null)
            {
                OnFirstReceivedValnoren(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the whole binding source rather than the visible rows, so chosen rows hidden by a
        /// filter are still returned. Example: three rows with two chosen yields those two Ids in
        /// source order. An empty list comes back when the source is not an
        /// RbdBinding&lt;CertificateDto&gt;.
        /// </summary>
        public List<Guid> GetSelectedItems()
        {
            var items = new List<Guid>();
            var rbdBinding = gridViewCertificates.DataSource as RbdBinding<CertificateDto>;
            if (rbdBinding == null) return items;
            // The typed range variable casts each bound element to CertificateDto.
            items.AddRange(from CertificateDto item in rbdBinding where item.Choose select item.Id);
            return items;
        }

        /// <summary>
        /// Walks visible indexes 0 to RowCount-1 and maps each to a row handle, so rows hidden by a
        /// filter keep their Choose value. IsDataRow skips group rows, which have no Choose cell.
        /// </summary>
        protected override void GridSelectAll(bool select)
        {
            for (var i = 0; i < gridViewCertificates.RowCount; i++)
            {
                var handle = gridViewCertificates.GetVisibleRowHandle(i);
                if (gridViewCertificates.IsDataRow(handle))
                    gridViewCertificates.SetRowCellValue(handle, "Choose", select);
            }
        }

        public event EventHandler OnPrintRegisterList;

        public event EventHandler OnVedomostLoad;

        public event EventHandler OnReceivedValnoren;

        public event EventHandler OnFirstReceivedValnoren;

        public event EventHandler OnDownload;

        public void RefreshGrid()
        {
            gridCertificates.RefreshDataSource();
        }

        private void PrintRegisterList()
        {
            if (OnPrintRegisterList != null)
            {
                OnPrintRegisterList(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// There is no separate flag: whether a file exists is stored as the download link's
        /// visibility.
        /// </summary>
        public bool VedomostExist
        {
            get { return downloadLinkLabel.Visible; }
            set { downloadLinkLabel.Visible = value; }
        }

        private void VedomostLoad()
        {
            if (OnVedomostLoad != null)
            {
                OnVedomostLoad(this, EventArgs.Empty);
            }
        }

        public string OpenFileDialogShow()
        {
            // Returns null when the dialog is closed with anything other than OK, so callers must
            // check for it.
            return openFileDialog1.ShowDialog(this) == DialogResult.OK ? openFileDialog1.FileName : null;
        }

        private void ReceivedValnoren()
        {
            if (OnReceivedValnoren != null)
            {
                OnReceivedValnoren(this, EventArgs.Empty);
            }
        }



        public string SubjectName
        {
            // Only this text property trims its value on read; the others return the editor text
            // as is.
            get { return subjectTextEdit.Text.Trim(); }
            set { subjectTextEdit.Text = value; }
        }

        public string ValnorenWorkerFio
        {
            get { return valnorenWorkerFIOTextEdit.Text; }
            set { valnorenWorkerFIOTextEdit.Text = value; }
        }
        
        public string TokenSerial
        {
            get { return tokenTextEdit.Text; }
            set { tokenTextEdit.Text = value; }
        }

        public string Description
        {
            get { return descriptionMemoEdit.Text; }
            set { descriptionMemoEdit.Text = value; }
        }

        public INameEntity<Guid> StationWorker
        {
            // The cast returns null when the editor is empty and throws if it holds a value that
            // does not implement INameEntity<Guid>.
            get { return (INameEntity<Guid>) workerButtonEdit.EditValue; }
            set { workerButtonEdit.EditValue = value; }
        }

        public void BindStatusList(IEnumerable<INameEntity<int>> statuses)
        {
            statusesLookUpEdit.Bind(statuses);
        }

        public int StatusSelected
        {
            // The getter unboxes EditValue, so a status must be selected; an empty lookup makes
            // the cast fail.
            get { return (int) statusesLookUpEdit.EditValue; }
            set { statusesLookUpEdit.EditValue = value; }
        }

        public override void SwitchToMode(ControlMode mode)
        {
            base.SwitchToMode(mode);
            // Passes the view-mode flag together with the editors and the download link it applies
            // to.
            tableLayoutPanel1.DisableControls(IsViewMode, subjectTextEdit, valnorenWorkerFIOTextEdit, tokenTextEdit,
                downloadLinkLabel);
            // The status navigation and mark-bad buttons are shown only in view mode and hidden
            // while editing.
            cardButtonsControl1.PreviousVisible = IsViewMode;
            cardButtonsControl1.NextVisible = IsViewMode;
            cardButtonsControl1.MarkBadVisible = IsViewMode;
        }

        public override void SetSource<T>(RbdBinding<T> source, Guid? rowId = null)
        {
            // After the base class binds the new source, the embedded navigator is re-enabled and
            // the summaries are recalculated for the new rows.
            base.SetSource(source, rowId);
            gridCertificates.EmbeddedNavigator.Enabled = true;
            gridViewCertificates.UpdateSummary();
        }

        public void UpdateRowGrid(CertificateDto row)
        {
            // Passes a single changed row to the grid controller instead of rebinding the whole
            // source.
            GridController.AddOrUpdateRow(row);
        }

        public event EventHandler OnStationWorkerClick;

        public event EventHandler OnNextStatus;

        public event EventHandler OnPreviousStatus;

        public event EventHandler OnMarkBad;

        public int SelectedTabPageIndex
        {
            get { return extraTabControl.SelectedTabPageIndex; }
        }

        private void gridViewStationWorkers_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip when the pointer leaves the grid view so no hint stays on screen.
            toolTipExamInfo.HideHint();
        }

        public CertificateDto SelectedRow
        {
            // Never returns null: when nothing is selected, or the selection is not a
            // CertificateDto, callers get CertificateDto.NullObject and should compare against it.
            get { return SelectedObject as CertificateDto ?? CertificateDto.NullObject; }
        }

        private void workerButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (OnStationWorkerClick != null)
            {
                OnStationWorkerClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// These pass-through properties forward state to the card buttons control so callers can
        /// set captions and enabled state without touching it.
        /// </summary>
        public bool NextEnabled
        {
            get { return cardButtonsControl1.NextEnabled; }
            set { cardButtonsControl1.NextEnabled = value; }
        }

        public bool PreviousEnabled
        {
            get { return cardButtonsControl1.PreviousEnabled; }
            set { cardButtonsControl1.PreviousEnabled = value; }
        }

        public string BlockCertButtonCaption
        {
            get { return cardButtonsControl1.BlockCertButtonCaption; }
            set { cardButtonsControl1.BlockCertButtonCaption = value; }
        }

        public bool BlockCertButtonEnabled
        {
            get { return cardButtonsControl1.BlockCertButtonEnabled; }
            set { cardButtonsControl1.BlockCertButtonEnabled = value; }
        }

        public string NextButtonCaption
        {
            get { return cardButtonsControl1.NextButtonCaption; }
            set { cardButtonsControl1.NextButtonCaption = value; }
        }

        private void downloadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking the download link raises OnDownload; the link is visible only while
            // VedomostExist is true.
            if (OnDownload != null)
            {
                OnDownload(this, EventArgs.Empty);
            }
        }
    }
}
