/*
 * Chooses the next school-and-class group to seat by summing ParticipantCount2 per school and
 * class over participants not yet excluded, and returns the largest positive group or null; the
 * constructor only passes its two dictionaries to SeatBaseExecutor.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Services.SeatingServices.Entity;
using Guid = System.Guid;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
	/// <summary>
	/// Алгоритм размещения для разрешенного режима "Один класс в аудитории"
	/// </summary>
	class SeatByClassExecutors : SeatBaseExecutor
	{

		public SeatByClassExecutors(Dictionary<int, HashSet<PlacesEntitySeating>> bar1, Dictionary<int, HashSet<PlacesEntitySeating>> bar2)
			: base(bar1, bar2)
		{

		}
		/// <summary>
		/// Получить данные о школах и классах из общего участников
		/// </summary>
		/// <returns>Данные о школах и классах</returns>
		public override Tuple<Guid, string, int> GetMaxSchool(IEnumerable<ParticipantEntitySeating> participants, HashSet<Tuple<Guid, string>> exceptSchools)
		{
			// Only exclusion entries with a non-null X2 are checked, so an entry carrying no class
			// filters nothing here.
			var temp = participants.Where(s => !exceptSchools.Where(x => x.X2 != null).Contains(new Tuple<Guid, string>(s.SchoolId, s.ClassName))).Select(
				s => new
				{
					s.SchoolId,
					s.ClassName,
					s.ParticipantCount2
				});

			var res1 =
				temp.GroupBy(s => new
				{
					s.SchoolId,
					s.ClassName
				}).Select(g => new
				{
					g.Key.SchoolId,
					g.Key.ClassName,
					ParticipantCount = g.Sum(z => z.ParticipantCount2)
				});

			// For example, rows (A, 5a, 10), (A, 5a, 4) and (A, 5b, 12) give sums of 14 and 12, so
			// A/5a comes first; among equal sums, the group seen first in the input stays ahead.
			var res2 = res1.OrderByDescending(x => x.ParticipantCount);

			var res3 = res2.Where(x => x.ParticipantCount > 0).FirstOrDefault();

			return res3 != null ? new Tuple<Guid, string, int>(res3.SchoolId, res3.ClassName, res3.ParticipantCount) : null;
		}
	}
}
