/*
 * Checks the observer accreditation records of the current data source, passing only the records
 * accepted by ActiveImportEntityFilter to Validate, and builds a display name with the record
 * count.
 */
#region

using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Validators;
using TORNETOR.Client.Dto;

#endregion

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    /// <summary>
    /// Служба проверки данных об аккредитации общественных наблюдателей на заполнненость обязательных полей
    /// и какой-либо дополнительной логики
    /// </summary>
    public class StationWorkersAccreditationsFormatChecker : Base.FormatCheckerBase
    {
        public override void Check()
        {
            // Filtering happens before Validate, so rejected records are not checked at all.
            DataSourceManager.DataSource.StationWorkersAccreditations.Where(y => ActiveImportEntityFilter(y)).Validate(); 
        }

        public override string Name
        {
            get
            {
                // The count here covers every accreditation record, including those the filter in
                // Check skips.
                return string.Format("Сведения об аккредитации общественных наблюдателей (Кол-во: {0})", DataSourceManager.DataSource.StationWorkersAccreditations.Count );
            }
        }
    }
}
