/*
 * Lets a user seat participants in voice auditoriums by hand, reusing the base manual seating
 * dialog's grid of participants. The constructor wires the auditorium cell editors and the
 * save-and-close button. Each auditorium cell gets its own button editor that shows the row's
 * auditorium code and name. Clicking it raises SelectVoiceSpecialAuditory for subscribers, while
 * save-and-close raises OnSaveClose. On load the fwhere column is hidden and fAuditorium shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace RBD.Client.Forms.Dialogs
{
    public class VoiceManualSeatingDialog : ManualSeatingDialog
    {
        private SimpleButton simpleButton6;

        private IContainer components = null;

        public VoiceManualSeatingDialog()
        {
            InitializeComponent();
            repositoryItemButtonEdit1.Click += ButtonEdit_Click;
            gridViewpart.CustomRowCellEdit += gridViewStationWorkers_CustomRowCellEdit;

            btSaveClose.Visible = true;
            btSaveClose.Click += BtSaveCloseOnClick;
        }

        private void BtSaveCloseOnClick(object sender, EventArgs eventArgs)
        {
            OnSaveClose();
        }

        public override event Action BindAuditoriums;

        public override event EventHandler SelectVoiceSpecialAuditory;

        /// <summary>
        /// Starts with an empty handler, so BtSaveCloseOnClick can invoke it without a null check
        /// even when nobody has subscribed.
        /// </summary>
        public override event Action OnSaveClose = () => { };

        private void VoiceManualSeatingDialog_Load(object sender, EventArgs e)
        {
            fwhere.Visible = false;
            fAuditorium.Visible = true;
        }

        /// <summary>
        /// Null when no row is focused or the focused row is not a ParticipantManualSeatingEntity.
        /// </summary>
        public override ParticipantManualSeatingEntity SelectedPartSeatingEntity
        {
            get
            {
                return gridViewpart.GetFocusedRow() as ParticipantManualSeatingEntity;
            }
        }

        /// <summary>
        /// Runs per cell as the grid asks for an editor; only the auditorium column gets one, built
        /// fresh and tagged with that row's entity so the click handler can find it. For
        /// AuditoriumCode 101 and AuditoriumName Hall the cell reads "101 - Hall".
        /// </summary>
        private void gridViewStationWorkers_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var entity = gridViewpart.GetRow(e.RowHandle) as ParticipantManualSeatingEntity;
            if (entity == null) return;

            if (e.Column.FieldName == fAuditorium.FieldName)
            {
                var editor = new RepositoryItemButtonEdit
                {
                    Tag = entity,
                };
                editor.Click += ButtonEdit_Click;
                editor.CustomDisplayText += (hyp, ev) =>
                {
                    ev.DisplayText = string.Format("{0} - {1}", entity.AuditoriumCode, entity.AuditoriumName);
                };
                e.RepositoryItem = editor;
                return;
            }
        }

        /// <summary>
        /// The entity is reached through two Tag levels, editor to repository item to row entity,
        /// and the event is raised only once that entity is found.
        /// </summary>
        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            var edit = sender as ButtonEdit;
            if (edit == null) return;

            var row = edit.Tag as RepositoryItemButtonEdit;
            var entity = row.Tag as ParticipantManualSeatingEntity;
            if (entity == null) return;

            if (SelectVoiceSpecialAuditory != null) SelectVoiceSpecialAuditory(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceAuditoryPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButton6
            // 
            this.simpleButton6.Dock = System.Windows.Forms.DockStyle.Right;
            this.simpleButton6.Location = new System.Drawing.Point(353, 2);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(119, 25);
            this.simpleButton6.TabIndex = 13;
            this.simpleButton6.Text = "Сохранить рассадку";
            // 
            // VoiceManualSeatingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 381);
            this.Name = "VoiceManualSeatingDialog";
            this.Text = "VoiceManualSeatingDialog";
            this.Load += new System.EventHandler(this.VoiceManualSeatingDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voiceAuditoryPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
