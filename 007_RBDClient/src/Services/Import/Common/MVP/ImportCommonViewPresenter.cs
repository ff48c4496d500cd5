using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using System.Windows.Forms;

namespace RBD.Client.Services.Import.Common.MVP
{
    /// <summary>
    /// Презентер просмотра импортированных объектов
    /// </summary>
    /// <typeparam name="T">тип объекта</typeparam>
    public class ImportCommonViewPresenter<T> : Presenter<IImportObjectsView, Form>, IImportCommonViewPresenter<T> where T : IImportEntity
    {
        /// <summary>
        /// Объекты
        /// </summary>
        IEnumerable<T> _items;

        /// <summary>
        /// Выделенные элементы
        /// </summary>
        public HashSet<object> Selections { get { return View.Selections; } }

        /// <summary>
        /// Невыделенные элементы
        /// </summary>
        public HashSet<object> Unselections { get { return View.Unselections; } }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ImportCommonViewPresenter(Type form)
            : base(form)
        {
            // Binding happens on Load, so items must be set by ShowDialog first.
            View.Load += View_Load;
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="items">Объекты для отображения</param>
        /// <param name="parms">Параметры отображения</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(IEnumerable<T> items, 
            ViewObjectsParamsEntity parms)
        {
            return ShowDialog(items, parms, true);
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="items">Объекты для отображения</param>
        /// <param name="parms">Параметры отображения</param>
        /// <param name="showHidden">Показывать скрытые объекты</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(IEnumerable<T> items, 
            ViewObjectsParamsEntity parms, bool showHidden)
        {
            // Params are set before showing so the view can apply the title and captions when it
            // opens.
            View.Params = parms;
            _items = items;

            // Where is deferred: the filter runs each time the grid enumerates the items, not
            // here.
            if (!showHidden)
                _items = _items.Where(c => !c.IsHidden);

            return CurrentView.ShowDialog();
        }
        
        private void View_Load(object sender, EventArgs e)
        {
            // Columns are built even when items are null. Only the data source is skipped in that
            // case.
            View.PopulateColumns(GridColumnsBuilder.BuildGridColumns(_items));

            if (_items != null)
                View.SetSource(GridColumnsBuilder.GetDataSource(_items));
        }
    }
}
