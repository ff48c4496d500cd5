using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Презентер справочника "Виды образования"
    /// </summary>
    public class EducationKindsDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        /// <summary>
        /// Создает новый объект типа EducationKindsDictionaryControlPresenter
        /// </summary>
        /// <param name="form">тип формы, хранящей этот элемент управления</param>
        public EducationKindsDictionaryControlPresenter(Type form)
            : base(form)
        {
            // The grid is filled on Load, not when the presenter is created.
            View.Load += View_Load;
        }

        /// <summary>
        /// Обработка события загрузки элемента управления (заполнение таблицы)
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // Keys pair with the property names selected below, and the values are the headers the
            // grid shows.
            Dictionary<string, string> columnsDictionary = new Dictionary<string, string>
                {
                    { "EduKindCode", "Код" },
                    { "EduKindName", "Наименование ученого звания" }
                };
            View.PopulateColumns(columnsDictionary);

            IEnumerable<RbdcEducationKinds> positions = Domain.Base.RbdcDictionary<RbdcEducationKinds>.FindAll();
            var items =
                from p in positions
                select new { p.EduKindCode, p.EduKindName };
            // The query is evaluated once into an array. With no rows, the array is empty.
            View.SetSource(items.ToArray());
        }
    }
}
