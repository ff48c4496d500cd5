/*
 * Shows the school kind dictionary in the common grid. On Load it defines the code and name
 * columns, then binds every RbdcSchoolKinds entry projected to those fields.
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
	public class SchoolKindsDictionaryControlPresenter : DictionaryControlPresenterBase
	{
		public SchoolKindsDictionaryControlPresenter(Type form) : base(form)
		{
			View.Load += View_Load;
		}

		protected void View_Load(Object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "SchoolKindCode", "Код" },
				{ "SchoolKindName", "Наименование вида образовательной организации" },
			};
			View.PopulateColumns(columnsSource);
			// The HashSet has no order, so rows appear in the order of the grid's ascending sort
			// on the first column, SchoolKindCode.
			HashSet<RbdcSchoolKinds> result = RbdcDictionary<RbdcSchoolKinds>.FindAll();
			var source = result.Select(c => new { c.SchoolKindCode, c.SchoolKindName })
				.ToArray();
			View.SetSource(source);
		}
	}
}
