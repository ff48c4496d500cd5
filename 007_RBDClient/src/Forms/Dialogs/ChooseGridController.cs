using System;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Common.EventArgs;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.ControlCommon.MVP
{
    /// <summary>
    /// Отметка строк сетки с готовыми колонками: щелчок по колонке выбора (Choose, только для
    /// чтения) переключает отметку строки и сообщает об этом; колонки сетки не меняются.
    /// </summary>
    public class ChooseGridController
    {
        private readonly string _chooseFieldName = TypeExtensions.PropertyName<ChooseBaseEntity>(c => c.Choose);

        public ChooseGridController(GridView gridView)
        {
            gridView.RowCellClick += GridView_RowCellClick;
        }

        /// <summary>
        /// Отметка строки изменена
        /// </summary>
        public event EventHandler<CustomEventArgs<IChooseExtension>> ChooseChanged = delegate { };

        private void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column == null || e.Column.FieldName != _chooseFieldName) return;
            var view = sender as GridView;
            if (view == null) return;
            var chooseable = view.GetRow(e.RowHandle) as IChooseExtension;
            if (chooseable == null) return;
            chooseable.Choose = !chooseable.Choose;
            view.RefreshData();
            ChooseChanged(this, new CustomEventArgs<IChooseExtension>(chooseable));
        }
    }
}
