/*
 * Fills a read-only dictionary view with citizenship records, sorted by code, once the view loads.
 * The column map goes from field name to caption, and each record is projected into an object
 * whose property names match those keys.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dictionaries.MVP
{
	public class CitizenshipDictionaryControlPresenter : DictionaryControlPresenterBase
	{
		public CitizenshipDictionaryControlPresenter(Type form) : base(form)
		{
            View.Load += new EventHandler(View_Load);
		}

        protected void View_Load(object sender, EventArgs e)
        {
            var columns = new Dictionary<string, string>();
            columns.Add("CitizenshipCode", "Код");
            columns.Add("CitizenshipName", "Гражданство");
            View.PopulateColumns(columns);
 
            var all = RbdcCitizenship.FindAll();
            var allFiltered = all.OrderBy(c => c.CitizenshipCode).Select(c => new { c.CitizenshipCode, c.CitizenshipName });

            View.SetSource(allFiltered.ToArray());
        }
	}
}
