/*
 * Shows the class parallels dictionary in a grid: the constructor subscribes to the view's Load
 * event, and on load the handler defines two columns, reads every parallel record and passes the
 * view their code and name fields as an array.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dictionaries.MVP
{
  internal class ClassParallelsDictionaryControlPresenter : DictionaryControlPresenterBase
  {
    public ClassParallelsDictionaryControlPresenter(Type form) : base(form)
    {
            // Привязываемся к событию отрисовки формы
            View.Load += View_Load;
    }

        // При отрисовке формы загружаем данные в окно
    private void View_Load(object sender, EventArgs e)
    {
            // Колонки в гриде
            var columns = new System.Collections.Generic.Dictionary<string, string>
                {
                    {"CodeField", "Код"},
                    {"NameField", "Наименование"}
                };

            View.PopulateColumns(columns);

            var classParallels = RbdcDictionary<RbdcClassParallels>.FindAll();
            // Формируем линк запрос на основе данных из БД
            var items = from p in classParallels
                        select new
                               {
                                   // Property names repeat the column keys given to
                                   // PopulateColumns above.
                                   CodeField = p.CodeField,
                                   NameField = p.NameField
                               };

            // ToArray runs the query here, so the view receives a finished array instead of a
            // deferred query.
            View.SetSource(items.ToArray());
        }
  }
}
