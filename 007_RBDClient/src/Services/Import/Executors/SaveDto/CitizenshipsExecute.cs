using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Класс выгрузки данных из DTO в БД для гражданств
    /// </summary>
    public class CitizenshipsExecute : DtoDictionaryExecute<ImportEntity<TORNETOR.Client.Dto.CitizenshipDto>, RbdcCitizenship>
    {
        #region methods

        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TORNETOR.Client.Dto.CitizenshipDto>> items)
        {
            // Only entries marked ready and not already equal to the database row are written;
            // ToArray fixes the filtered set before the loop.
            items = items.Where(x => (x.ReadyToImport && !x.DbEqualented)).ToArray();

            foreach (var item in items)
            {
                // У нас есть данные для создаваемой сущности базы
                // Узнаем id в БД по идентификатору DTO на входе
                var newDomain = GetItem(item.Item.CitizenshipID);

                // The database key is copied from the DTO, so a new row keeps the same
                // CitizenshipID as the source.
                newDomain.CitizenshipID = item.Item.CitizenshipID;
                newDomain.CitizenshipCode = item.Item.CitizenshipCode;
                newDomain.CitizenshipName = item.Item.CitizenshipName;
                newDomain.SortBy = item.Item.SortBy;

                SaveItem(item.IsNew, newDomain);
            }
            // One progress step per call, not per item, so the wizard's step count does not depend
            // on the number of citizenships.
            MessageManager.DoProgressStep();
        }

        #endregion
    }
}
