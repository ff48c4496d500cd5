/*
 * Shows the school type dictionary in the common grid. On Load it defines the code and name
 * columns, then binds every RbdcSchoolTypes entry projected to those fields.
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
	public class SchoolTypesDictionaryControlPresenter : DictionaryControlPresenterBase
	{
		public SchoolTypesDictionaryControlPresenter(Type form) : base(form)
		{
			View.Load += View_Load;
		}

		protected void View_Load(Object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "SchoolTypeCode", "Код" },
				{ "SchoolTypeName", "Наименование типа образовательной организации" },
			};
			View.PopulateColumns(columnsSource);
			// The HashSet has no order, so rows appear in the order of the grid's ascending sort
			// on the first column, SchoolTypeCode.
			HashSet<RbdcSchoolTypes> result = RbdcDictionary<RbdcSchoolTypes>.FindAll();
			var source = result.Select(c => new { c.SchoolTypeCode, c.SchoolTypeName })
				.ToArray();
			View.SetSource(source);
		}
	}
}
