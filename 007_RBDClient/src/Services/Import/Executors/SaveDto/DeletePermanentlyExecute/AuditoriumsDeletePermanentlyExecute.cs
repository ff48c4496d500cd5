/*
 * Marks imported auditoriums flagged for permanent deletion, passing their DTO IDs to the
 * inherited Delete.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

namespace RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute
{
	public class AuditoriumsDeletePermanentlyExecute : AuditoriumsExecute
	{
		/// <summary>
		/// Entries without IsDeletedPermanently are ignored; an empty selection runs no query.
		/// </summary>
		protected override void Execute(IEnumerable<ImportEntity<AuditoriumsDto>> items)
		{
			// Удаляем аудитории
			Delete(items.Where(x => x.IsDeletedPermanently).Select(x => x.DtoId));
		}
	}
}
