/*
 * Shows the export journal in a grid whose "Choose" check column marks rows, and exposes those
 * marks and user actions to a presenter through IExportJournal. The select-all and unselect check
 * edits only raise OnJournalCheckAll, while setting IsAllJournalChecked writes the state into the
 * rows. Delete is raised only after a check is found and the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Common;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.Export
{
	[SecureAccess(ObjectType = SecureObjectType.ExportJournal,
			AvailablePermissions = Permissions.ExportJournal)]
	public partial class ExportJournalControl : XtraUserControl, IExportJournal, IView
	{
		public ExportJournalControl()
		{
			InitializeComponent();
		}

		#region IExportJournal Members

		public IList<ExportJournal> JouralList
		{
			set { gridExportJournal.DataSource = value; }
		}

		public bool IsJouralHasSelections
		{
			get { return gridViewJournal.GridHasCheck<ExportJournal>(); }
		}

		public List<int> JournalSelections
		{
			// Returns the Id of each checked row.
			get { return gridViewJournal.GridGetCheck<ExportJournal>().Select(p => p.Id).ToList(); }
		}

        public bool IsAllJournalChecked
        {
            set { GridCheckChange(value); }
        }

		public event EventHandler<CustomEventArgs<bool>> OnJournalCheckAll;

		public event EventHandler OnDelete;

		#endregion

		private void GridCheckChange(bool state)
		{
			// Row handles 0 to RowCount-1 are the rows currently in the view, so rows hidden by a
			// filter keep their old value.
			for(int i = 0; i < gridViewJournal.RowCount; i++)
			{
				gridViewJournal.SetRowCellValue(i, gridViewJournal.Columns["Choose"], state);
			}
		}

		private void checkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			// Both edits share RadioGroupIndex 2, so checking one unchecks the other; that
			// unchecking is ignored here.
			if (checkSelectAll.Checked && OnJournalCheckAll != null)
				OnJournalCheckAll(this, new CustomEventArgs<bool>(true));
		}

		private void checkUnSelect_CheckedChanged(object sender, EventArgs e)
		{
			if (checkUnSelect.Checked && OnJournalCheckAll != null)
				OnJournalCheckAll(this, new CustomEventArgs<bool>(false));
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!gridViewJournal.GridHasCheck<ExportJournal>())
			{
				XtraMessageBox.Show("Не выбрано ни одного элемента");
				return;
			}

			// OnDelete receives the button's own EventArgs, and only when OK is chosen.
			if (XtraMessageBox.Show(@"Вы уверены, что хотите удалить эти файлы?",
				@"Подтверждение удаления", MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				if (OnDelete != null)
					OnDelete(this, e);
			}
		}

		private void btnReport_Click(object sender, EventArgs e)
		{
			gridExportJournal.ShowPrintPreview();
		}
	}
}
