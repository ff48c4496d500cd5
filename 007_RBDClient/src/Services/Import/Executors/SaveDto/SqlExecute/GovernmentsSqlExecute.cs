/*
 * Saves imported government records through the stored procedure named in the class attribute,
 * with one filter that depends on the wizard's sender type.
 */
namespace RBD.Client.Services.Import.Executors.SaveDto.SqlExecute {
    using System.Linq;
    using System.Collections.Generic;
    using RBD.Client.Domain;
    using TORNETOR.Client.Dto;
    using RBD.Client.Extensions;
    using RBD.Common.Enums;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;

    [MssqlStoredProcedureLoadFromXml("usp_GovernmentsDto_fromXml")]
    public class GovernmentsSqlExecute : GovernmentsExecute {

        /// <summary>
        /// Выполнить сохранение
        /// </summary>
        /// <param name="items"></param>
        protected override void Execute(IEnumerable<ImportEntity<GovernmentsDto>> items)
        {
            // When the sender is ImportSenderType.G, changed records are dropped and only
            // unchanged ones are saved; for any other sender every item is saved. Reassigning
            // items keeps the filter lazy until SaveToDb enumerates it.
            if (WizardSettings.Sender == ImportSenderType.G) items = items.Where(c => !c.IsChanged);
            SaveToDb(items.Select(c => c.Item));
        }
    }
}
