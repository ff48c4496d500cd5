using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;


namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute
{
  /// <summary>
  /// Экспортер районов сервер
  /// </summary>
  [MssqlStoredProcedureLoadFromXml("usp_AreasDto_fromXml")]
  public class AreasSqlExecute : AreasExecute
  {
    /// <summary>
    /// Обработка и сохранение данных
    /// </summary>
    /// <param name="items">Коллекция объектов</param>
    protected override void Execute(IEnumerable<ImportEntity<AreasDto>> items)
    {
      // The whole batch goes to the stored procedure named in the attribute; deletion flags are
      // not filtered here.
      SaveToDb(from x in items select x.Item);
    }
  }
}
