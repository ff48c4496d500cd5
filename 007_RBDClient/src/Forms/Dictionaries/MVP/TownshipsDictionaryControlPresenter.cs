/*
 * Shows every township with its classifier code, region number and name when the view loads. The
 * anonymous objects' property names must match the column keys OCATO, RegionName and TownshipName.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain;

using Castle.ActiveRecord;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    public class TownshipsDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public TownshipsDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += new EventHandler(View_Load);
        }

        private void View_Load(Object sender, EventArgs e)
        {
            Dictionary<string, string> columns = new Dictionary<string, string>();
            columns.Add("OCATO", "Код");
            columns.Add("RegionName", "Код региона");
            columns.Add("TownshipName", "Наименование");

            View.PopulateColumns(columns);

            var tl = RbdTownships.FindAll();
            var ent = tl
                .Select(p =>
                new
                {
                    RegionName = p.REGION != null ? p.REGION.REGION : 0,
                    OCATO = p.OCATO,
                    TownshipName = p.TownshipName,
                });

            View.SetSource(ent.ToArray());
        }
    }
}
