/*
 * Shows every participant category as a two-column list of code and name when the view loads. The
 * anonymous objects' property names Code and Name must match the column keys passed to
 * PopulateColumns for the values to appear in those columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain;

using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dictionaries.MVP
{
    class ParticipantCategoriesDictionaryControlPresenter : DictionaryControlPresenterBase
    {
        public ParticipantCategoriesDictionaryControlPresenter(Type form)
            : base(form)
        {
            View.Load += new EventHandler(View_Load);
        }

        private void View_Load(Object sender, EventArgs e)
        {
            Dictionary<string, string> columns = new Dictionary<string, string>
            {
                {"Code", "Код"},
                {"Name", "Наименование"},
            };

            View.PopulateColumns(columns);

            var tl = RbdcDictionary<RbdcParticipantCategories>.FindAll();
            var ent = tl
                .Select(p =>
                            {
                                // Only the code and name are projected; other category fields are
                                // not shown.
                                return new
                                {
                                    Code = p.CategoryCode,
                                    Name = p.CategoryName,
                                };
                            });

            View.SetSource(ent.ToArray());
        }
    }
}
