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
    public class CsvObjectsViewPresenter : Presenter<IImportObjectsView, Form>
    {
        /// <summary>
        /// Объекты
        /// </summary>
        IEnumerable<IImportEntity> _items;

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
        public CsvObjectsViewPresenter(Type form)
            : base(form)
        {
            // Binding happens on Load, after ShowDialog has stored the items.
            View.Load += View_Load;
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="items">Объекты для отображения</param>
        /// <param name="parms">Параметры отображения</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(IEnumerable<IImportEntity> items,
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
        public DialogResult ShowDialog(IEnumerable<IImportEntity> items,
            ViewObjectsParamsEntity parms, bool showHidden)
        {
            View.Params = parms;
            _items = items;

            // This is a deferred filter; hidden entries are dropped when the grid reads the
            // sequence.
            if (!showHidden)
                _items = _items.Where(c => !c.IsHidden);

            return CurrentView.ShowDialog();
        }

        private void View_Load(object sender, EventArgs e)
        {
            // Columns come from the Description attributes of the entity type rather than from the
            // grid column builder.
            View.PopulateColumns(GridColumnsBuilder.
                BuildByDescriptionAttributeColumns(_items));

            // The entities are passed as an object sequence, as SetSource expects. Unlike the
            // other presenters, there is no null check on the items here.
            View.SetSource(_items.OfType<Object>());
        }
    }
}
