/*
 * A grid user control that dictionary presenters fill in two steps: PopulateColumns rebuilds the
 * columns from pairs of field name and caption, then SetSource binds an array and refreshes the
 * view. Columns bind by property name, so the keys must match the property names of the source
 * elements.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Exceptions;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dictionaries.MVP;
using RBD.Client.MVP;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common;

namespace RBD.Client.Forms.Dictionaries
{
	[RBD.Client.Common.SecureAccess(ObjectType = RBD.Client.Common.Enums.SecureObjectType.FCTC_CauseTypes, AvailablePermissions = RBD.Client.Common.Enums.Permissions.Select)]
	public partial class CommonDictionaryControl : UserControlSbor, ICommonDictionaryControl
	{
		public CommonDictionaryControl()
		{
			InitializeComponent();
			SetupControls(new Control[] { gridControl1 });
			GridViewHelper.CustomDateSort(gridView1, new[] { "ExamDateParsed" });
		}

		/// <summary>
		/// Existing columns are cleared first, so repeated calls replace the set rather than adding
		/// to it. The auto filter row matches display text.
		/// </summary>
		public void PopulateColumns(Dictionary<string, string> items)
		{
			var firstGrid = true;
			gridView1.Columns.Clear();
			foreach (var item in items)
			{
				var gridColumn = new DevExpress.XtraGrid.Columns.GridColumn
				{
					Caption = item.Value,
					FieldName = item.Key,
					FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText,
					Name = item.Key,
					VisibleIndex = 0,
					Visible = true
				};
				// Only the first column in the dictionary gets an ascending sort and a 100-pixel
				// width cap, which makes the grid order rows by it.
				if (firstGrid)
				{
					gridColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
					gridColumn.MaxWidth = 100;
					firstGrid = false;
				}

				gridView1.Columns.Add(gridColumn);
			}
		}

		/// <summary>
		/// Generic over the element type, so presenters can bind arrays of anonymous objects.
		/// </summary>
		public void SetSource<T>(T[] source)
		{
			gridControl1.DataSource = source;
			gridView1.RefreshData();
		}
	}
}
