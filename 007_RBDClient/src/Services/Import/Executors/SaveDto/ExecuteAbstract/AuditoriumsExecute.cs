/*
 * Makes auditorium deletion a DeleteType update instead of removing rows.
 */
using System;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract
{
	public abstract class AuditoriumsExecute : DtoExecute<ImportEntity<AuditoriumsDto>, RbdAuditoriums>
	{
		/// <summary>
		/// Удалить объекты
		/// </summary>
		/// <param name="ids">Идентификаторы объектов</param>
		protected override void Delete(System.Collections.Generic.IEnumerable<Guid> ids)
		{
			// Issues one bulk UPDATE setting DeleteType to 11 for these IDs, skipping the query
			// when the list is empty.
			MarkPermanentlyDeleted(ids);
		}
	}
}
