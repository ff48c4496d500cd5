/*
 * Fills the cells of "subj" columns in the inherited participant grid with subject dates. The
 * constructor attaches a custom-draw handler to the grid view. For each cell, the handler finds
 * the row's ParticipantViewEntity and the subject entry whose SubjViewName equals the column's
 * field name, then shows that entry's Dates. Other columns, other row types and rows without a
 * matching subject keep the grid's default text.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Services.Import.Common.Controls
{
    public class ImportParticipantsViewDialog : ImportObjectsViewDialog
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ImportParticipantsViewDialog";
        }

        #endregion

        public ImportParticipantsViewDialog()
        {
            gridView.CustomDrawCell += GridViewOnCustomDrawCell;
        }

        private void GridViewOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs cellEventArgs)
        {
            // The check is a substring match, so any field name containing "subj" anywhere, such
            // as "subj_1" or "mysubject", goes on to the subject lookup.
            if (!cellEventArgs.Column.FieldName.Contains("subj"))
                return;

            var item = gridView.GetRow(cellEventArgs.RowHandle) as ParticipantViewEntity;
            if (item == null)
                return;

            // The column field name doubles as the subject key, so the lookup needs an exact,
            // case-sensitive match; only the first matching entry is used.
            var subject = item.SubjectDates.FirstOrDefault(z => z.SubjViewName == cellEventArgs.Column.FieldName);
            if (subject == null)
                return;

            cellEventArgs.DisplayText = subject.Dates;
        }
    }
}
