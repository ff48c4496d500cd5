/*
 * Fills a two-column dictionary view, Код and Тип домов, with every building type. The constructor
 * subscribes View_Load to the view's Load event, so the columns and data are set only when the
 * view loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    internal class BuildingTypesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public BuildingTypesDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += new EventHandler(View_Load);
        }

        protected void View_Load(object sender, EventArgs e)
        {
            var columns = new Dictionary<string, string>
                      {
                          {"Code", "Код"},
                          {"Name", "Тип домов"}
                      };
            View.PopulateColumns(columns);
            var types = RbdcBuildingTypes.FindAll();
            // Each record's Code and Name go into an iv; ToArray runs the query before the result
            // is handed to SetSource.
            var c = types.Select(x => new global::iv<int, string>(x.Code, x.Name));
            View.SetSource(c.ToArray());
        }
    }
}
