/*
 * Chooses the next school to seat: participants of excluded schools are dropped, the rest are
 * summed per school, and the school with the largest positive total is returned, or null.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Services.SeatingServices.Entity;
using Guid = System.Guid;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
	/// <summary>
	/// Алгоритм размещения с группировкой участников по школам
	/// </summary>
	class SeatBySchoolExecutors : SeatBaseExecutor
	{

		public SeatBySchoolExecutors(Dictionary<int, HashSet<PlacesEntitySeating>> bar1, Dictionary<int, HashSet<PlacesEntitySeating>> bar2)
			: base(bar1, bar2)
		{

		}
		/// <summary>
		/// Получить данные о школах из общего участников
		/// </summary>
		/// <returns>Данные о школах</returns>
		public override Tuple<Guid, string, int> GetMaxSchool(IEnumerable<ParticipantEntitySeating> participants, HashSet<Tuple<Guid, string>> exceptSchools)
		{
			// Exclusion compares X1 alone, so any entry for a school removes every participant of
			// that school, whatever its X2.
			var temp = participants.Where(s => !exceptSchools.Select(x=>x.X1).Contains(s.SchoolId)).Select(s => new
			{
				s.SchoolId,
				s.ParticipantCount2
			});

			var res1 =
				temp.GroupBy(s => new
				{
					s.SchoolId,
				}).Select(g => new
				{
					g.Key.SchoolId,
					ParticipantCount = g.Sum(z => z.ParticipantCount2)
				});

			var res2 = res1.OrderByDescending(x => x.ParticipantCount);

			// Totals of zero or less are skipped; if none is positive, the result is null.
			var res3 = res2.Where(x => x.ParticipantCount > 0).FirstOrDefault();

			// The class slot is null because the result stands for the whole school.
			return res3 != null ? new Tuple<Guid, string, int>(res3.SchoolId, null, res3.ParticipantCount) : null;
		}
	}
}
