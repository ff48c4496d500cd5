/*
 * Tracks which address ids are used as consignee addresses by region queries. The ids are loaded
 * from the database into an in-memory set, and Clear empties the set and marks it for reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Bulk.Common;

namespace RBD.Client.Services.Lockers
{
	public class LockerAdress: LockerBase
	{
		private readonly HashSet<Guid> Adresses = new HashSet<Guid>();
		#region methods

		protected override void Fill()
		{
			// Nothing is loaded unless the key reports the feature and the column exists, so the
			// set stays empty and every lookup returns false.
			if (!Key.IsValnoren) return;
			if (!DatabaseHelper.IsColumnExists(Configurator.CurrentConnectionString, "scp_RegionQueries", "ConsigneeAdressID")) return;
			const string sql =
				@"SELECT a.AddressID FROM rbd_Address a
                    JOIN rbd_CurrentRegionAddress cra ON a.AddressID = cra.AddressID
                    JOIN scp_RegionQueries rqg ON cra.CurrentRegionAddressID = rqg.ConsigneeAdressID";
			var sqlQuery = new SimpleQuery<Guid>(typeof (RbdSchools), QueryLanguage.Sql, sql);
			var ids = sqlQuery.Execute();
			Adresses.UnionWith(ids);
		}

		public bool IsAdressUsed(Guid adressId)
		{
			// After Clear, the first lookup reloads the set before answering.
			if (Reset)
			{
				Fill();
				Reset = false;
			}
			return Adresses.Contains(adressId);
		}

		public override void Clear()
		{
			base.Clear();
			Adresses.Clear();
		}
		#endregion methods
		
		#region properties

		protected static IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
		}
		#endregion properties
	}
}
