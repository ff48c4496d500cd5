/*
 * Saves every auditorium bunch of a station by running a save action on each bunch inside one
 * ActiveRecord transaction scope.
 */
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using Castle.ActiveRecord;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
	public class AuditoriumBunchSaveAction : IStationAction
	{
		public void Execute(StationEntity station)
		{
			{
				// The scope spans the whole loop, so each bunch's save runs within the same
				// transaction rather than in one of its own.
				using (new TransactionScope())
				{
					foreach (var bunchen in station.AuditroiumBunches)
					{
						bunchen.Execute(new AuditoriumBunches.Actions.SaveBunchAction());
					}
				}
			}
		}
	}
}
