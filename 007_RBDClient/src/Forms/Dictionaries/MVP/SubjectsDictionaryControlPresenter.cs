using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Презентер справочника "Предметы"
    /// </summary>
    public class SubjectsDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        /// <summary>
        /// Создает новый объект типа SubjectsDictionaryControlPresenter
        /// </summary>
        /// <param name="form">тип формы, хранящей этот элемент управления</param>
        public SubjectsDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
        }

        /// <summary>
        /// Обработка события загрузки элемента управления (заполнение таблицы)
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // The keys mirror SubjectCode and SubjectName in the projection below.
            Dictionary<string, string> columnsDictionary = new Dictionary<string, string>
                {
                    { "SubjectCode", "Код" },
                    { "SubjectName", "Наименование предмета" }
                };
            View.PopulateColumns(columnsDictionary);

            // Subjects are read through DatSubjects.FindAll directly, unlike the other lookups,
            // which go through RbdcDictionary.
            DatSubjects[] positions = DatSubjects.FindAll();
            var items =
                from p in positions
                select new { p.SubjectCode, p.SubjectName };
            // Each row keeps only code and name and is built into an array before it reaches the
            // view.
            View.SetSource(items.ToArray());
        }
    }
}
