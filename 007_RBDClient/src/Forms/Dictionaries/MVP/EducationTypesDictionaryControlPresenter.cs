using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Презентер справочника "Уровни образования"
    /// </summary>
    public class EducationTypesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        /// <summary>
        /// Создает новый объект типа EducationTypesDictionaryControlPresenter
        /// </summary>
        /// <param name="form">тип формы, хранящей этот элемент управления</param>
        public EducationTypesDictionaryControlPresenter(Type form)
            : base(form)
        {
            // Subscribing here defers all table work to the view's Load event.
            View.Load += View_Load;
        }

        /// <summary>
        /// Обработка события загрузки элемента управления (заполнение таблицы)
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // These keys repeat the projected property names EduTypeCode and EduTypeName and must
            // stay in step with them.
            Dictionary<string, string> columnsDictionary = new Dictionary<string, string>
                {
                    { "EduTypeCode", "Код" },
                    { "EduTypeName", "Наименование уровня образования" }
                };
            View.PopulateColumns(columnsDictionary);

            IEnumerable<RbdcEducationTypes> positions = Domain.Base.RbdcDictionary<RbdcEducationTypes>.FindAll();
            var items =
                from p in positions
                select new { p.EduTypeCode, p.EduTypeName };
            // The projection keeps two fields per row. ToArray evaluates it now, not when the view
            // enumerates it.
            View.SetSource(items.ToArray());
        }
    }
}
