/*
 * Shows a grid of participant seating entities and lets the user set a permission decision and its
 * cause, passing save and delete requests out through events. Save checks that each row's decision
 * and cause are either both filled or both empty, then raises OnSave and closes the dialog.
 * Editors are chosen per row: the decision radio group appears only for rows with
 * NotRespectfulMark, and the delete check box only for rows that already have a decision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.Reporting;

namespace RBD.Client.Forms.Dialogs
{
    public partial class UnseatedParticipantsDialog : RbdForm, IUnseatedParticipants
    {
        public UnseatedParticipantsDialog()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because the handler compares against columns
            // and repository items created there.
            gridViewpart.CustomRowCellEdit += gridView_CustomRowCellEdit;
        }
        
        public IList<ParticipantManualSeatingEntity> Participants
        {
            set
            {
                gridControlpart.BeginUpdate();
                gridControlpart.DataSource = value;
                gridControlpart.EndUpdate();
            }
            // A null or differently typed DataSource gives an empty list, so callers such as the
            // save check never see null.
            get { return gridControlpart.DataSource as IList<ParticipantManualSeatingEntity> ?? new List<ParticipantManualSeatingEntity>(); }
        }

        public bool ReadOnly
        {
            set
            {
                columnDecision.OptionsColumn.AllowEdit = !value;
                columnPermissionCause.OptionsColumn.AllowEdit = !value;
                btSave.Visible = !value;
                columnDelete.Visible = !value;
                btSave.Visible = !value;
            }
        }

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null)
                return;
            var row = gridView.GetRow(e.RowHandle) as ParticipantManualSeatingEntity;
            if (row == null)
                return;

            if (e.Column.FieldName == columnDecision.FieldName)
            {
                // Any other row gets a bare RepositoryItem in place of the radio group.
                e.RepositoryItem = row.NotRespectfulMark ? repositoryItemRadioGroup1 : new RepositoryItem();
            }
            else if (e.Column.FieldName == columnDelete.FieldName)
            {
                e.RepositoryItem = row.PermissionDecision != null ? repositoryItemCheckEdit1 : new RepositoryItem();
            }
        }
        /// <summary>
        /// Both events start with an empty handler, so they can be invoked without a null check.
        /// </summary>
        public event Action OnSave = () => { };
        private void btSave_Click(object sender, EventArgs e)
        {
            // Decision true with an empty cause fails; no decision with cause "x" fails; no
            // decision with an empty cause passes.
            if (Participants.Any(x => !x.PermissionDecision.HasValue && !string.IsNullOrEmpty(x.PermissionCause) || x.PermissionDecision.HasValue && string.IsNullOrEmpty(x.PermissionCause)))
            {
                ShowInfoMessage("Необходимо указать тип решения и(или) основание решения.", "Внимание");
                return;
            }
            OnSave.Invoke();
            Close();

        }
        public event Action OnDelete = () => { };
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            new ReportingService().ExportGrDtoBaseExcel(gridControlpart, "UnseatedParticipant");
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Only raises the event; this dialog removes no rows and stays open.
            OnDelete();
        }
    }
}
