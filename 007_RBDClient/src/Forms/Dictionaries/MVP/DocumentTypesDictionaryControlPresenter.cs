using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Презентер справочника "Типы документа, удостоверяющих личность"
    /// </summary>
    public class DocumentTypesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        /// <summary>
        /// Создает новый объект типа DocumentTypesDictionaryControlPresenter
        /// </summary>
        /// <param name="form">тип формы, хранящей этот элемент управления</param>
        public DocumentTypesDictionaryControlPresenter(Type form)
            : base(form)
        {
            // Columns and rows are built on Load rather than in the constructor.
            View.Load += View_Load;
        }

        /// <summary>
        /// Обработка события загрузки элемента управления (заполнение таблицы)
        /// </summary>
        protected void View_Load(object sender, EventArgs e)
        {
            // Each key names a property of the projection below, so renaming only one side breaks
            // the pairing.
            Dictionary<string, string> columnsDictionary = new Dictionary<string, string>
                {
                    { "DocumentTypeCode", "Код" },
                    { "DocumentTypeName", "Наименование типа документа" }
                };
            View.PopulateColumns(columnsDictionary);

            IEnumerable<RbdcDocumentTypes> positions = Domain.Base.RbdcDictionary<RbdcDocumentTypes>.FindAll();
            var items =
                from p in positions
                select new { p.DocumentTypeCode, p.DocumentTypeName };
            // Only code and name reach the view, and the array is built before it is handed over.
            View.SetSource(items.ToArray());
        }
    }
}
