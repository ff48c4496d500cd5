/*
 * Writes imported certificate-key DTOs into domain entities and handles deletion by flagging
 * records rather than removing them.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Класс реализации сохранения DTO в базу RBDServer в схему Independent
    /// сущности типа: <see cref="CertificateKeysDto"/>.
    /// </summary>
    public class CertificateKeysExecute : DtoExecute<ImportEntity<CertificateKeysDto>, RbdCertificateKeys>
	{
		protected override void Delete(IEnumerable<System.Guid> ids)
		{
			MarkIsDeleted(ids);
		}

        protected override void Execute(IEnumerable<ImportEntity<CertificateKeysDto>> items)
        {
            // Items not ready for import, or already equal to their database copy, are skipped.
            foreach (var item in items.Where(x => x.ReadyToImport && !x.DbEqualented))
            {
                // When the wizard is not in down-import mode, every item is skipped and nothing is
                // saved.
                if (!WizardSettings.IsDownImport)
                    continue;
                var ce = GetItem(item.Item);
                // The DTO's numeric key type is cast straight to the CertificateKeyTypes enum.
                ce.CertificateKeyType = (CertificateKeyTypes)item.Item.CertificateKeyType;
                ce.CertificateKey = item.Item.CertificateKey;
                SaveItem(item.Item, ce);
            }
        }
	}
}
