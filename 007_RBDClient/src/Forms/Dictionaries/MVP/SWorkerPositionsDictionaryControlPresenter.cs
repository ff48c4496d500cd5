using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Презентер справочника "Должности работников ППЭ"
    /// </summary>
    public class SWorkerPositionsDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        /// <summary>
        /// Создает новый объект типа SWorkerPositionsDictionaryControlPresenter
        /// </summary>
        /// <param name="form">тип формы, хранящей этот элемент управления</param>
        public SWorkerPositionsDictionaryControlPresenter(Type form)
            : base(form)
        {
            // Filling waits for the view's Load event, so nothing is queried while the presenter
            // is being constructed.
            View.Load += View_Load;
        }

        /// <summary>
        /// Обработка события загрузки элемента управления (заполнение таблицы)
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // Keys must match the property names projected below. The values are the column
            // headers shown to the user.
            Dictionary<string, string> columnsDictionary = new Dictionary<string, string>
                {
                    { "SWorkerPositionCode", "Код" },
                    { "SWorkerPositionName", @"Наименование должности работника ППЭ" }
                };
            View.PopulateColumns(columnsDictionary);

            IEnumerable<RbdcSWorkerPositions> positions = Domain.Base.RbdcDictionary<RbdcSWorkerPositions>.FindAll();
            var items =
                from p in positions
                select new { p.SWorkerPositionCode, p.SWorkerPositionName };
            // ToArray runs the query once, here. An empty table gives an empty array.
            View.SetSource(items.ToArray());
        }
    }
}
