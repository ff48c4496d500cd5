/*
 * Shows data rows in a grid with a leading "Choose" check column and passes user actions to a
 * presenter through events. The presenter supplies columns and rows through PopulateColumns and
 * SetSource. It reads back chosen rows through SelectedItems, which scans the grid for
 * ChooseEntity rows whose Choose flag is set. Row clicks either toggle that flag or report the
 * clicked cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Forms.Dictionaries
{
public partial class EditableDictionaryDialog : RBD.Client.Forms.FormCommon.RbdForm, RBD.Client.Forms.Dictionaries.MVP.IEditableDictionaryControl
{
    private bool _isSingleMode;

	public EditableDictionaryDialog()
    {
        this.InitializeComponent();
        this.gridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.RowClick);
        // Fires on every close, including through the select and close buttons, because both of
        // them set a DialogResult.
        this.Closing += ((sender, e) => OnClose());
    }

    /// <summary>
    /// Starting each event with an empty delegate lets the handlers raise it without a null check
    /// when no presenter has subscribed.
    /// </summary>
    public event Action<object, string> OnCellClick = delegate {};
    public event Action OnAddNewRow = delegate {};
    public event Action OnDelete = delegate {};
    public event Action OnClose = delegate {};

    #region interface impl

    public string Title
    {
        set
        {
            Text = value;
        }
    }

    public void SetSingleMode()
    {
        _isSingleMode = true;
        repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    }

    public List<object> SelectedItems
    {
        get
        {
            var result = new List<object>();
            for (int i = 0; i < gridView.RowCount; i++)
            {
                var entity = gridView.GetRow(i) as ChooseEntity;
                if (entity != null && entity.Choose)
                    result.Add(entity);
            }

            return result;
        }
    }

    public void SetSource(IEnumerable<object> source)
    {
        // The source is copied into an array, so later changes to the caller's collection appear
        // only after SetSource is called again.
        grid.DataSource = source.ToArray();
    }

    public void PopulateColumns(List<GridColumnEntity> columns)
    {
        GridViewHelper.CreateColumns(gridView, columns);
    }

    #endregion

	private void RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
	{
        var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
		if (view == null)
			return;

        var hi = view.CalcHitInfo(e.X, e.Y);
        // The designer makes the Choose column non-editable, so it is toggled here instead. A
        // click on any other column is reported with the row object and that column's field name.
        if (hi.Column != null && hi.Column.FieldName != "Choose")
        {
            OnCellClick(view.GetRow(e.RowHandle), hi.Column.FieldName);
        }
		else if (hi.Column != null && hi.Column.FieldName == "Choose")
		{
			var entity = view.GetRow(e.RowHandle) as ChooseEntity;
			if (entity != null && !entity.IsDisabled)
			{
				// In single mode every other chosen row is cleared before the clicked row is
				// toggled.
				if (_isSingleMode)
				{
					for (int i = 0; i < gridView.RowCount; i++)
					{
						var rchoose = gridView.GetRow(i) as ChooseEntity;
						if ((rchoose != null && rchoose.Choose) && e.RowHandle != i)
							view.SetRowCellValue(i, view.Columns["Choose"], false);
					}
				}

				view.SetRowCellValue(e.RowHandle, view.Columns["Choose"], !entity.Choose);
			}
		}
	}

	private void bt_AddNewRow_Click(object sender, EventArgs e)
	{
		OnAddNewRow();
	}

	private void bt_DeleteRow_Click(object sender, EventArgs e)
	{
		if (SelectedItems.Count == 0)
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(this, "Необходимо выбрать запись для удаления", "Удаление записи");
			return;
		}

		OnDelete();
	}
}
}
