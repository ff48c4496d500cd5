/*
 * Shows the ownership type dictionary in the common grid. On Load it defines the code and name
 * columns, then binds every RbdcSchoolProperties entry projected to those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dictionaries.MVP
{
	public class SchoolPropertiesDictionaryControlPresenter : DictionaryControlPresenterBase
	{
		public SchoolPropertiesDictionaryControlPresenter(Type form) : base(form)
		{
			View.Load += View_Load;
		}

		protected void View_Load(Object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "SchoolPropertyCode", "Код" },
				{ "SchoolPropertyName", "Наименование типа собственности" },
			};
			View.PopulateColumns(columnsSource);
			// The HashSet has no order, so rows appear in the order of the grid's ascending sort
			// on its first column, SchoolPropertyCode.
			HashSet<RbdcSchoolProperties> result = RbdcDictionary<RbdcSchoolProperties>.FindAll();
			var source = result.Select(c => new { c.SchoolPropertyCode, c.SchoolPropertyName })
				.ToArray();
			View.SetSource(source);
		}
	}
}
