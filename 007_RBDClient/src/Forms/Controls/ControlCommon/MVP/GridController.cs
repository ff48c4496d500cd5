/*
 * Binds a DevExpress GridView to a list of T, builds its columns from T's properties and keeps a
 * per-row Choose flag that marks rows as selected. The constructor hooks two view events. A click
 * on the Choose column toggles the flag. A click on any other column raises OnEntityClick with the
 * focused row and the column's field name. Locked rows keep their flag and show a lock image in
 * that cell. SelectedRows, SelectAll and UnselectAll work on the rows bound through SetDataSource.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common;
using RBD.Common;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ControlCommon.MVP
{
    public class GridController<T> where T : class
    {
        #region Local fields
        /// <summary> поле наименования enabled полей </summary>
        private string _chooseFieldName;
        #endregion
        private readonly GridView _gridView;
        public GridController(GridView gridView)
        {
            _gridView = gridView;           
            gridView.RowCellClick += vridView_RowCellClick;
            gridView.CustomRowCellEdit += gridView_CustomRowCellEdit;            
            PopulateColumns();
            // The name is taken from the Choose property expression rather than a literal, so it
            // follows the property if renamed.
            FindChooceFieldName();
        }
        #region Local fields

        public void PopulateColumns()
        {
            _gridView.CreateColumns(typeof(T));
        }

        private void FindChooceFieldName()
        {
            _chooseFieldName = TypeExtensions.PropertyName<ChooseBaseEntity>(c => c.Choose);
        }
        #endregion
        #region Accessors
        /// <summary> Выделенные записи </summary>
        public List<T> SelectedRows
        {
            get { return GetChooseItems().ToList(); }
        }

        private IEnumerable<T> GetChooseItems()
        {
            // OfType drops rows whose type does not implement IChooseExtension, so only flagged
            // rows of such types are returned, in list order.
            return DataSource.OfType<IChooseExtension>()
                             .Where(item => item.Choose)
                             .Cast<T>();
        }
        #endregion

        #region Local methods
        /// <summary> Установка источника элементов в таблицу </summary>
        /// <param name="source">источник записей</param>
        public void SetDataSource(IEnumerable<T> source)
        {
            // The source is copied into a new List<T>, which the DataSource property casts back
            // to. Later changes to the passed sequence are not seen until it is set again.
            _gridView.GridControl.DataSource = source.ToList();
        }

        public void RefreshDataSource()
        {            
            _gridView.GridControl.RefreshDataSource();
        }

        public List<T> DataSource
        {
            // Yields null when the view's source is not a List<T>.
            get { return _gridView.DataSource as List<T>; }
        }

        public event Action<T, string> OnEntityClick;

        public T FocusedEntity
        {
            get { return _gridView.GetFocusedRow() as T; }
        }

        #endregion

        private void vridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            var gridColumn = e.Column.FieldName;
            // A click on any other column only reports the focused row and the column name.
            // Nothing happens if there is no focused row or no subscriber.
            if (gridColumn != _chooseFieldName)
            {
                if (OnEntityClick != null && FocusedEntity != null)
                    OnEntityClick(FocusedEntity, gridColumn);
                return;
            }
            var view = sender as GridView;            
            if (view == null) return;
            var chooseable = view.GetFocusedRow() as IChooseExtension;
            if (chooseable == null) return;            
            var chooseLocked = chooseable as IChooseLockedExtension;
            // Locked rows ignore the click entirely: there is no toggle, no refresh and no
            // ChooseChanged.
            if (chooseLocked != null && chooseLocked.ChooseLocked) return;
            chooseable.Choose = !chooseable.Choose;
            // RefreshData redraws the new value before subscribers are told, so they see the grid
            // already updated.
            view.RefreshData();
            ChooseChanged(this, new CustomEventArgs<IChooseExtension>(chooseable));
        }
        /// <summary> Выделить все строки </summary>
        public void SelectAll()
        {
            SelectOrUnselectAll(true);
        }
        /// <summary> Отменить выделение во всех строках </summary>
        public void UnselectAll()
        {
            SelectOrUnselectAll(false);            
        }

        private void SelectOrUnselectAll(bool choose)
        {
            // Runs over row handles 0 to RowCount-1. ChooseLocked is not checked here, so locked
            // rows are set as well, and ChooseChanged is not raised.
            for (int i = 0; i < _gridView.RowCount; i++)
            {
                var chooseable = _gridView.GetRow(i) as IChooseExtension;
                if (chooseable != null)
                    chooseable.Choose = choose;
            }
            _gridView.RefreshData();
        }

        /// <summary>
        /// Starts with an empty handler so it can be invoked without a null check.
        /// </summary>
        public event EventHandler<CustomEventArgs<IChooseExtension>> ChooseChanged = delegate { };

        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName != _chooseFieldName) return;
            var view = sender as GridView;
            if (view == null) return;
            // Rows that do not implement IChooseLockedExtension keep the column's default editor.
            var chooseLocked = view.GetRow(e.RowHandle) as IChooseLockedExtension;
            if (chooseLocked == null) return;
            if (chooseLocked.ChooseLocked)
            {
                // Only the editor of this one cell changes; the row's Choose value is left as it
                // is, and the click handler does not flip it while the row is locked.
                e.RepositoryItem = (RepositoryItem)RepositoryItems.GetImage(RbdImages.Lock);
            }
        }
    }
    
}
