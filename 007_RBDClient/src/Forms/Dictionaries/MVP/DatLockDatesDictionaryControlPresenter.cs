/*
 * Fills a dictionary view with lock dates: when the view loads, it sets three column titles, then
 * turns each active record into its type code, that code's description and its short date, and
 * passes the array to the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dictionaries.MVP
{
	public class DatLockDatesDictionaryControlPresenter : RBD.Client.Forms.Dictionaries.MVP.DictionaryControlPresenterBase
	{
		public DatLockDatesDictionaryControlPresenter(Type form) : base(form)
		{
			View.Load += View_Load;
		}
		protected void View_Load(object sender, EventArgs e)
		{
			var columnTitles = new Dictionary<string, string>() { 
        { "TypeCode", "Код"}, 
        { "TypeName", "Наименование"}, 
        { "BlockDate", "Дата"}
      };
			View.PopulateColumns(columnTitles);

			// The anonymous property names match the column-title keys above.
			var collection = from c in DatLockDates.FindAll()
				where c.IsActive == true
				select new {TypeCode = c.ObjectTypeCode, TypeName = ((ObjectTypeCode)c.ObjectTypeCode).GetDescription(), BlockDate = c.LockDate.ToShortDate() };
			View.SetSource(collection.ToArray());
		}
	}
}
