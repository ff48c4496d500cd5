/*
 * Saves imported certificate statuses into RbdcCertificateStatuses: only entries ready to import
 * and not equal to the database pass the filter, each is loaded by ID or newly constructed,
 * receives ID, code, name and sort order, and is created or updated.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using Castle.ActiveRecord;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// статусы свидетельств
    /// </summary>
    public class CertificateStatusesExecute : DtoDictionaryExecute<ImportEntity<CertificateStatusDto>, RbdcCertificateStatuses>
    {
        /// <summary>
        /// сохраняем в БД
        /// </summary>
        /// <param name="items">Статусы свидетельств</param>
        protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<CertificateStatusDto>> items)
        {
            // The filtered array is what the loop walks; skipped entries are never touched.
            items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
            foreach (var certificateStatus in items)
            {
                var item = GetItem(certificateStatus.Item.CertificateStatusID);

                item.Id = certificateStatus.Item.CertificateStatusID;
                item.Code = certificateStatus.Item.CertificateStatusCode;
                item.Name = certificateStatus.Item.CertificateStatusName;
                item.SortBy = certificateStatus.Item.SortBy;

                SaveItem(certificateStatus.IsNew, item);
            }

            // Reports a single progress step for the whole batch.
            MessageManager.DoProgressStep();
        }
    }
}
