using RBD.Client.Services.SeatingServices.Entity;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.SeatingServices.DBExecutors
{
	/// <summary>
	/// Слушатели
	/// </summary>
	internal class ParticipantsExecutor
	{
		/// <summary>
		/// Сформировать список объектов ДТО Слушатели
		/// </summary>
		/// <param name="parameters">параметры запроса</param>
		/// <returns>список дто</returns>
		public static List<ParticipantEntitySeating>
			GetStationEntity(ParametersSeating parameters)
		{
			var intake
				= new Queries.ParticipantQuery(parameters).Execute();
			// Every returned participant starts with ParticipantCount2 equal to ParticipantCount.
			intake.Do(z => z.ParticipantCount2 = z.ParticipantCount);
			// ToList always builds a new list that the caller owns.
			return intake.ToList();
		}
	}
}
