/*
 * Shows all regions in the common dictionary grid. On Load it defines the code and name columns,
 * then binds every RbdRegions record projected to those two fields.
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
	public class RegionsDictionaryControlPresenter : DictionaryControlPresenterBase
	{
		public RegionsDictionaryControlPresenter(Type form) : base(form)
		{
			View.Load += View_Load;
		}

		protected void View_Load(Object sender, EventArgs e)
		{
			var columnsSource = new Dictionary<String, String>
			{
				{ "REGION", "Код" },
				{ "RegionName", "Наименование региона" },
			};
			View.PopulateColumns(columnsSource);
			// Each row is projected to an anonymous object that holds only the two fields the
			// columns bind to by name.
			var source = RbdRegions.FindAll()
				.Select(c => new { c.REGION, c.RegionName })
				.ToArray();
			View.SetSource(source);
		}
	}
}
