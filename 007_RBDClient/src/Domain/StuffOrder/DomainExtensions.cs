using System.ComponentModel;
using RBD.Client.Domain.StuffOrder;

namespace RBD.Client.Domain.StuffOrder
{
	public static class StuffOrderHelper
	{
		public static bool WithCompactDisk(TechnologyCode technology)
		{
			// True only for PrintEvvetia or Verbal; Standard or combined values such as 6 give false.
			return technology == TechnologyCode.PrintEvvetia
				? true
				: technology == TechnologyCode.Verbal;
		}
	}
		
}
namespace RBD.Client.Domain.StuffOrder
{
	[Description("Технология")]
	public enum TechnologyCode
	{
		[Description("Основная")]
		Standard = 1,
		[Description("Печать КИМ")]
		PrintEvvetia = 2,
		[Description("Устная часть")]
		Verbal = 4,
	}
}
