/*
 * Shows the class profiles dictionary in a grid: once the view loads, the handler defines a code
 * column and a profile column, reads all profile records and hands the view an array of their code
 * and name fields.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;
using RBD.Client.Services;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    /// <summary>
    /// Профили классов
    /// </summary>
    public class ClassProfilesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public ClassProfilesDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
        }

        protected void View_Load(object sender, EventArgs e)
        {
            var columns = new System.Collections.Generic.Dictionary<string, string>();
            columns.Add("CodeField", "Код");
            columns.Add("NameField", "Профиль класса");

            View.PopulateColumns(columns);

            var profiles = RbdcDictionary<RbdcClassProfiles>.FindAll();
            // Anonymous property names match the column keys added above.
            var items =
                from c in profiles
                select new { CodeField = c.CodeField, NameField = c.NameField};

            // ToArray evaluates the query before the view gets the data.
            View.SetSource(items.ToArray());
        }
    }
}
