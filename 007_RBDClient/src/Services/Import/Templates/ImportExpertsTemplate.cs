/*
 * A serializable holder of nine nullable expert check options for an import template, with a hash
 * code built from all nine values.
 */
namespace RBD.Client.Services.Import.Templates
{
	using System;

	using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
	using RBD.Client.Services.Import.Messaging;

	[Serializable]
	public class ImportExpertsTemplate : IExpertsChecks
	{
		#region IExpertsChecks Members

		public bool? ExpertDeleted { get; set; }

		public bool? ExpertWithoutSpec { get; set; }

		public bool? ExpertWithChangedPersData { get; set; }

		public bool? ExpertCryticalFormat { get; set; }

		public bool? ExpertNew { get; set; }

		public bool? ExpertChanged { get; set; }

		public bool? ExpertObsolete { get; set; }

		public bool? ExpertCodeChanged { get; set; }

		public bool? ExpertCodeNonUnique { get; set; }

		/// <summary>
		/// Folds the nine flags in a fixed order, starting at 17 and multiplying by 37 at each
		/// step. A null flag adds 2, so it hashes apart from false (0) and true (1). With all flags
		/// null: 17*37+2 = 631, then 631*37+2 = 23349, and so on. Overflow wraps unless checked
		/// arithmetic is enabled.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 17;
			result = result * 37 + (ExpertDeleted.HasValue ? ExpertDeleted.GetHashCode() : 2);
			result = result * 37 + (ExpertWithoutSpec.HasValue ? ExpertWithoutSpec.GetHashCode() : 2);
			result = result * 37 + (ExpertWithChangedPersData.HasValue ? ExpertWithChangedPersData.GetHashCode() : 2);
			result = result * 37 + (ExpertCryticalFormat.HasValue ? ExpertCryticalFormat.GetHashCode() : 2);
			result = result * 37 + (ExpertNew.HasValue ? ExpertNew.GetHashCode() : 2);
			result = result * 37 + (ExpertChanged.HasValue ? ExpertChanged.GetHashCode() : 2);
			result = result * 37 + (ExpertObsolete.HasValue ? ExpertObsolete.GetHashCode() : 2);
			result = result * 37 + (ExpertCodeChanged.HasValue ? ExpertCodeChanged.GetHashCode() : 2);
			result = result * 37 + (ExpertCodeNonUnique.HasValue ? ExpertCodeNonUnique.GetHashCode() : 2);
			return result;
		}

		#endregion
	}
}
