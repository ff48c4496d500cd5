using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;


namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
  /// <summary>
  /// Экспортер аудиторий сервер
  /// </summary>
  [MssqlStoredProcedureLoadFromXml("usp_AuditoriumsDto_fromXml")]
  public class AuditoriumsSqlExecute : AuditoriumsExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<AuditoriumsDto>> items)
    {
      // All auditoriums are handed in one call to the stored procedure from the attribute, without
      // filtering deleted items.
      SaveToDb(from x in items select x.Item);
    }
  }
}
