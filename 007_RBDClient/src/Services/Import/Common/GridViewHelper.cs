/*
 * Builds and wires DevExpress grid views for import screens: columns come either from a list of
 * column descriptions or from properties tagged with GridColumnAttribute, and the Attach methods
 * hook summary, row colouring, cell editor and Space-key handlers onto a view. Summary cells hold
 * text in the form "chosen (total)", which GetSummaryCount both produces and parses when it adds
 * rows up. Columns marked for a summary get the Custom type, so they show a value only after
 * AttachCustomSummaryCalculateEvent has been called on that view. The "Choose" field ties the
 * pieces together: the choose column shows it, the Space key toggles it, and the cell-edit handler
 * swaps its editor for disabled rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Forms.Attributes;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Services.Import.Common {
    public static class GridViewHelper {
        /// <summary>The check column the rows are chosen in, first and fixed on the left.</summary>
        public static GridColumn CreateChooseColumn() {
            var column = new GridColumn();
            column.ColumnEdit = new RepositoryItemCheckEdit();
            column.FieldName = "Choose";
            column.Fixed = FixedStyle.Left;
            column.MaxWidth = 25;
            column.MinWidth = 25;
            column.Name = "colChoose";
            // In-place editing is off, so the value is changed from code, as AttachKeyUpEvent does
            // through SetRowCellValue.
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.FixedWidth = true;
            column.OptionsColumn.ShowCaption = false;
            column.OptionsFilter.AllowAutoFilter = false;
            column.OptionsFilter.AllowFilter = false;
            column.Visible = true;
            column.VisibleIndex = 0;
            column.Width = 25;
            return column;
        }

        /// <summary>
        /// Adds a column only for field names not yet in the view. Existing columns keep their
        /// settings, and a name repeated within the list is skipped because the first one was
        /// already added in the loop.
        /// </summary>
        public static void CreateColumns(this GridView grid, List<GridColumnEntity> columns) {
            foreach (var column in columns) {
                if(grid.Columns[column.FieldName] != null) {
                    continue;
                }

                GridColumn gridColumn = new GridColumn();
                gridColumn.OptionsColumn.AllowEdit = false;
                gridColumn.Caption = column.Caption;
                // The column name is "F" plus the field name, so a field "Count" gives "FCount".
                gridColumn.Name = "F" + column.FieldName;
                gridColumn.FieldName = column.FieldName;
                gridColumn.UnboundType = column.UnboundType;
                gridColumn.FilterMode = ColumnFilterMode.DisplayText;
                // The index is taken before Add, so with 3 columns present the new one gets 4,
                // placing columns in list order after the existing ones.
                gridColumn.VisibleIndex = grid.Columns.Count + 1;
                if(column.SortAscending)
                    gridColumn.SortOrder = ColumnSortOrder.Ascending;
                // If both sort flags are set, descending wins because it is assigned last.
                if(column.SortDescending)
                    gridColumn.SortOrder = ColumnSortOrder.Descending;

                gridColumn.Visible = column.IsVisible;
                gridColumn.Width = column.Width;
                // Tag keeps the source description on the column.
                gridColumn.Tag = column;
                grid.Columns.Add(gridColumn);

                gridColumn.AppearanceHeader.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                gridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                gridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                if(column.IsCentered) {
                    gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                }

                if(column.Fixed) {
                    gridColumn.Fixed = FixedStyle.Left;
                }

                // Custom summaries are computed by CustomSummaryCalculate, which runs only after
                // AttachCustomSummaryCalculateEvent.
                if(column.HasSummary) {
                    gridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
                }

                // A memo editor turns wrapping off again, overriding the cell wrap set above.
                if(column.IsMemo) {
                    var memoEdit = new RepositoryItemMemoEdit();
                    memoEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                    gridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                    gridColumn.ColumnEdit = memoEdit;
                }

                if(column.IsEditable) {
                    gridColumn.OptionsColumn.AllowEdit = true;
                }

                // Hyperlink columns get a custom summary even when HasSummary is false.
                if(column.IsHyperlink) {
                    gridColumn.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
                    gridColumn.AppearanceCell.ForeColor = Color.Blue;
                    gridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
                }

                // Assigned last, so a progress bar replaces a memo editor when both flags are set.
                if(column.IsProgress) {
                    gridColumn.ColumnEdit = new RepositoryItemProgressBar();
                }
            }
        }

        /// <summary>
        /// Rebuilds from scratch: all existing columns are cleared, then one column is added per
        /// public property carrying GridColumnAttribute, in the order GetProperties returns them.
        /// Properties without the attribute get no column.
        /// </summary>
        public static void CreateColumns(this GridView grid, Type entityType) {
            grid.Columns.Clear();

            PropertyInfo[] properties = entityType.GetProperties();
            foreach(PropertyInfo property in properties) {
                GridColumnAttribute gridColumnAttribute =
                    RBD.AttributeExtension.GetAttribute<GridColumnAttribute>(property);
                if(gridColumnAttribute == null)
                    continue;

                GridColumn gridColumn = new GridColumn();
                gridColumn.OptionsColumn.AllowEdit = false;
                gridColumn.Caption = RBD.EnumExtensions.GetPropertyInfoDescription(property);
                // A null or empty description hides the header caption.
                if (string.IsNullOrEmpty(gridColumn.Caption))
                {
                    gridColumn.OptionsColumn.ShowCaption = false;
                }
                gridColumn.Name = "F" + property.Name;
                gridColumn.FieldName = property.Name;
                gridColumn.FilterMode = ColumnFilterMode.DisplayText;
                gridColumn.VisibleIndex = grid.Columns.Count + 1;
                gridColumn.SortOrder = gridColumnAttribute.SortOrder;
                gridColumn.AppearanceCell.TextOptions.HAlignment = gridColumnAttribute.HorzAlignment;
                gridColumn.Width = gridColumnAttribute.Width;
                gridColumn.AppearanceHeader.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                gridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                gridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

                if(gridColumnAttribute.Fixed) {
                    gridColumn.Fixed = FixedStyle.Left;
                }

                if(gridColumnAttribute.HasSummary) {
                    gridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
                }

                if(gridColumnAttribute.IsMemo) {
                    var memoEdit = new RepositoryItemMemoEdit();
                    memoEdit.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                    gridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                    gridColumn.ColumnEdit = memoEdit;
                }

                if(gridColumnAttribute.IsEditable) {
                    gridColumn.OptionsColumn.AllowEdit = true;
                }

                // In this overload a hyperlink is shown with a hyperlink editor instead of the
                // blue underlined font and custom summary.
                if (gridColumnAttribute.IsHyperLink)
                {
                    gridColumn.ColumnEdit = new RepositoryItemHyperLinkEdit();                    
                }

                // A choose column becomes a fixed 25-pixel unbound Boolean check box; AllowEdit is
                // set false again here, so IsEditable cannot make it editable. A progress bar flag
                // below would still replace its editor.
                if(gridColumnAttribute.IsChooseColumn) {
                    gridColumn.MinWidth = 25;
                    gridColumn.MaxWidth = 25;
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                    gridColumn.OptionsColumn.FixedWidth = true;
                    gridColumn.OptionsColumn.AllowEdit = false;
                    gridColumn.OptionsColumn.ReadOnly = true;
                    gridColumn.OptionsColumn.ShowCaption = false;
                    gridColumn.ColumnEdit = new RepositoryItemCheckEdit() { AutoHeight = false };
                }

                if(gridColumnAttribute.IsProgressBar) {
                    gridColumn.ColumnEdit = new RepositoryItemProgressBar();
                }

                grid.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Acts only in the Finalize stage of the total summary. "Name" and "FileName" columns show
        /// a fixed total caption; every other column shows the result of GetSummaryCount.
        /// </summary>
        private static void CustomSummaryCalculate(object sender, CustomSummaryEventArgs e) {
            if(e.IsTotalSummary && e.SummaryProcess == CustomSummaryProcess.Finalize) {
                GridView view = sender as GridView;
                if(view == null) return;

                string fieldName = ((GridSummaryItem)e.Item).FieldName;
                if(fieldName == "Name" || fieldName == "FileName") {
                    e.TotalValue = "Итого:";
                } else if(e.IsTotalSummary) {
                    e.TotalValue = GetSummaryCount(view, fieldName);
                }
            }
        }

        /// <summary>
        /// Adds up a column over the data rows, skipping the new-item row, and returns "---" when
        /// the view or column is missing, any cell is null, or an exception is thrown. Cells like
        /// "2 (5)" add both numbers separately; plain integers add to the total only for chosen
        /// rows or rows that are not ChooseEntity. Rows "2 (5)" and "1 (3)" give "3 (8)"; chosen
        /// rows "4" and "6" give "10". Once any plain integer is seen, the single total is
        /// returned, so "2 (5)" with "4" gives "9".
        /// </summary>
        public static string GetSummaryCount(GridView view, string valueField) {
            string summaryValue = "---";

            if(view == null) return summaryValue;

            GridColumn column = view.Columns[valueField];
            if(column == null) return summaryValue;

            try {
                bool isSimpleInt = false;
                int chooseCount = 0;
                int totalCount = 0;
                for(int row = 0; row < view.DataRowCount; row++) {
                    if(view.IsNewItemRow(row))
                        continue;

                    var columnValue = view.GetRowCellValue(row, column);
                    // One null cell abandons the whole sum.
                    if(columnValue == null)
                        return summaryValue;
                    string value = columnValue.ToString();
                    if(value != "---" && value.Contains("(")) {
                        int selected;
                        // The chosen part is the text before the first space, and a failed parse
                        // leaves it 0. With no space, as in "2(5)", Substring gets length -1 and
                        // throws, so the catch returns "---".
                        int.TryParse(value.Substring(0, value.IndexOf(' ')), out selected);
                        int total = 0;
                        // The total is the text between the first '(' and the first ')'.
                        int.TryParse(value.Substring(value.IndexOf('(') + 1, value.IndexOf(')') - value.IndexOf('(') - 1), out total);

                        chooseCount += selected;
                        totalCount += total;
                    } else if(value != "---") {
                        ChooseEntity choose = view.GetRow(row) as ChooseEntity;
                        // Unchosen ChooseEntity rows are skipped; rows of other types always
                        // count.
                        if(choose != null && !choose.Choose) continue;

                        int number;
                        // Non-numeric text is ignored and does not switch to the single-number
                        // form.
                        if(int.TryParse(value, out number)) {
                            totalCount += number;
                            isSimpleInt = true;
                        }
                    }
                }

                if(isSimpleInt) {
                    return totalCount.ToString();
                }

                // With no rows, or only "---" cells, this gives "0 (0)", which AttachRowStyleEvent
                // treats as a zero value.
                return String.Format("{0} ({1})", chooseCount, totalCount);
            } catch {
                return summaryValue;
            }
        }

        public static void AttachCustomSummaryCalculateEvent(this GridView grid) {
            grid.CustomSummaryCalculate += CustomSummaryCalculate;
        }

        /// <summary>
        /// Keeps the top visible row index across the rebind so the scroll position stays put when
        /// the data is replaced.
        /// </summary>
        public static void BindData(this GridControl grid, GridView view, object data) {
            int topRowIndex = view.TopRowIndex;
            grid.DataSource = data;
            view.TopRowIndex = topRowIndex;
        }

        /// <summary>
        /// The cell handler shows zero-like values ("0 (0)", "0", integer 0, "---") in regular font
        /// and black unless the text is already red. The row handler picks one colour by priority:
        /// chosen grouped rows blue and bold, then grey, green, disabledColor, and finally red for
        /// critical items.
        /// </summary>
        public static void AttachRowStyleEvent(this GridView grid, Color disabledColor) {
            grid.RowCellStyle += (sender, e) => {
                if(e.CellValue != null && (e.CellValue.Equals("0 (0)") || e.CellValue.Equals("0") || e.CellValue.Equals(0) || e.CellValue.Equals("---"))) {
                    if(e.Appearance.ForeColor != Color.Red)
                        e.Appearance.ForeColor = Color.Black;
                    e.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular);
                }
            };

            grid.RowStyle += (sender, e) => {
                ChooseEntity choose = grid.GetRow(e.RowHandle) as ChooseEntity;
                // Guid.Empty marks a row with no group.
                if(choose != null && choose.Choose && choose.GroupId != Guid.Empty) {
                    e.Appearance.ForeColor = Color.Blue;
                    e.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
                } else {
                    IImportEntity item = grid.GetRow(e.RowHandle) as IImportEntity;
                    // Because && binds tighter than ||, grey applies in four cases: an import item
                    // equal to the database and not broken-hidden, an excluded item not
                    // broken-hidden, a database-equal ChooseEntity that is not disabled, or an
                    // unchosen ChooseEntity that is neither disabled nor locked.
                    if(item != null && item.DbEqualented && item.IsNotBrokenHidden || item != null && item.IsExcluded && item.IsNotBrokenHidden || choose != null && choose.DbEqualented && !choose.IsDisabled || choose != null && !choose.Choose && !choose.IsDisabled && !choose.IsLockedInInterface) {
                        e.Appearance.ForeColor = Color.Gray;
                    } else if(item != null && item.IsDeletedPermanently || choose != null && choose.IsLockedInInterface || choose != null && choose.IsMustBeLoad) {
                        e.Appearance.ForeColor = Color.Green;
                    } else if((item != null && !item.ReadyToProcess || item != null && item.IsAnyBroken) || (item != null && item.IsDisabled)) {
                        e.Appearance.ForeColor = disabledColor;
                    } else {
                        // Red is reached only when no earlier colour matched.
                        ImportEntityGridItem gridItem = grid.GetRow(e.RowHandle) as ImportEntityGridItem;
                        if(gridItem != null && gridItem.HasCrytical) {
                            e.Appearance.ForeColor = Color.Red;
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The handler is added with no prior removal, so calling this twice registers it twice.
        /// </summary>
        public static void AttachCustomRowCellEditEvent(this GridView grid) {
            grid.CustomRowCellEdit += CustomRowCellEdit;            
        }

        /// <summary>
        /// Space toggles Choose on the focused ChooseEntity, refreshes the totals, passes the row's
        /// Id and its Choose value to the callback, then moves focus down one row. Other keys and
        /// rows of other types are ignored.
        /// </summary>
        public static void AttachKeyUpEvent(this GridView grid, Action<object, bool> checkRowAction) {
            grid.KeyUp += (sender, e) => {
                if(e.KeyCode != Keys.Space) return;

                ChooseEntity choose = grid.GetFocusedRow() as ChooseEntity;
                if(choose == null) return;

                grid.SetRowCellValue(grid.FocusedRowHandle, grid.Columns["Choose"], !choose.Choose);
                grid.UpdateTotalSummary();
                if(checkRowAction != null)
                    checkRowAction(choose.Id, choose.Choose);
                grid.FocusedRowHandle++;
            };
        }

        /// <summary>
        /// Picks the editor for the Choose cell per row: a disabled ChooseEntity or disabled
        /// ImportEntityGridItem gets a bare RepositoryItem in place of the check editor.
        /// ChooseEntity rows return early; for other rows the check editor gets CheckStateChanged
        /// attached.
        /// </summary>
        private static void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {
            GridView view = sender as GridView;
            if(view == null) return;

            ChooseEntity choose = view.GetRow(e.RowHandle) as ChooseEntity;
            if(e.Column.FieldName == "Choose" && choose != null && choose.IsDisabled) e.RepositoryItem = new RepositoryItem();
            if(choose != null) return;

            ImportEntityGridItem item = view.GetRow(e.RowHandle) as ImportEntityGridItem;
            if(e.Column.FieldName == "Choose" && item != null && item.IsDisabled) e.RepositoryItem = new RepositoryItem();
            else if(e.Column.FieldName == "Choose") {
                RepositoryItemCheckEdit checkEdit = e.RepositoryItem as RepositoryItemCheckEdit;
                if(checkEdit != null) {
                    // Removing before adding keeps the handler attached at most once, although
                    // this event fires for many rows sharing the editor.
                    checkEdit.CheckStateChanged -= CheckStateChanged;
                    checkEdit.CheckStateChanged += CheckStateChanged;
                }
            }
        }

        /// <summary>
        /// Reacts only to an InteractiveCheckBox reporting Indeterminate, answering it by flipping
        /// Checked.
        /// </summary>
        private static void CheckStateChanged(object sender, EventArgs e) {
            InteractiveCheckBox check = sender as InteractiveCheckBox;
            if(check == null) return;
            if(check.CheckState == CheckState.Indeterminate) check.Checked = !check.Checked;
        }

        /// <summary>
        /// Sorts the named fields by date. ColumnChanged switches a named column to custom sort
        /// mode, and CustomColumnSort then compares the first ten characters of each value parsed
        /// as a date.
        /// </summary>
        public static void CustomDateSort(this GridView view, params string[] fieldName) {
            view.ColumnChanged += (sender, e) => {
                GridColumn column = sender as GridColumn;
                if(column != null) {
                    if(fieldName.Contains(column.FieldName)) {
                        column.SortMode = ColumnSortMode.Custom;
                    }
                }
            };

            view.CustomColumnSort += (sender, e) => {
                if(fieldName.Contains(e.Column.FieldName)) {
                    try {
                        DateTime value1, value2;
                        // Null, empty or unparsable values leave Handled false, so the grid's
                        // default comparison applies; values shorter than ten characters make
                        // Substring throw, which is swallowed with the same result.
                        if(e.Value1 != null && e.Value2 != null && !String.IsNullOrEmpty(e.Value1.ToString()) && !String.IsNullOrEmpty(e.Value2.ToString()) && DateTime.TryParse(e.Value1.ToString().Substring(0, 10), out value1) && DateTime.TryParse(e.Value2.ToString().Substring(0, 10), out value2)) {
                            // Only the first ten characters are compared, so values whose first
                            // ten characters parse to the same date tie at 0; a later date gives 1
                            // and an earlier one -1.
                            if(value1 == value2) e.Result = 0;
                            else if(value1 > value2) e.Result = 1;
                            else e.Result = -1;
                            e.Handled = true;
                        }
                    } catch(Exception) {
                    }
                }
            };
        }
    }
}
