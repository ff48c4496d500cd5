/*
 * Turns counts of import entities into a three-state selection value: true when every counted item
 * passes the filter, false when none do, and null when only some do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Common
{
	public static class CommonHelper
	{
		public static bool? GetChooseState(int count, int filteredCount)
		{
			bool? chooseState = null;
			// For example, counts 5 and 5 give true, 5 and 0 give false, and 5 and 2 give null. A
			// count of 0 with filtered 0 gives false.
			if (count != filteredCount || count <= 0)
			{
				chooseState = (filteredCount == 0 ? false : (bool?)null);
			}
			else
			{
				chooseState = true;
			}
			return chooseState;
		}

		public static bool? GetChooseState(this IEnumerable<IImportEntity> items, Func<IImportEntity, bool> filterExpression)
		{
			return GetChooseState(items, null, filterExpression);
		}

		public static bool? GetChooseState(this IEnumerable<IImportEntity> items, Func<IImportEntity, bool> expression, Func<IImportEntity, bool> filterExpression)
		{
			// With no expression every item is counted, so true means all items pass the filter.
			int count = expression != null ? items.Count(expression) : items.Count();
			int filteredCount = items.Count(filterExpression);
			return GetChooseState(count, filteredCount);
		}

		public static bool? GetCheckState(int count, int filteredCount, bool? state)
		{
			// Unlike GetChooseState, an empty count keeps the caller's state instead of turning it
			// into false.
			if (count == 0) return state;
			bool? chooseState = null;
			if (count != filteredCount)
			{
				chooseState = (filteredCount == 0 ? false : (bool?)null);
			}
			else
			{
				chooseState = true;
			}
			return chooseState;
		}
	}
}
