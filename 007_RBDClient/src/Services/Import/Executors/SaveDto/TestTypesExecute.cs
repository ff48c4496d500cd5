/*
 * Saves imported test types into DatTestTypes, keyed by TestTypeGlobalId rather than an Id
 * property; filtered entries are fetched or built, filled and created or updated.
 */
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using Castle.ActiveRecord;

namespace RBD.Client.Services.Import.Executors.SaveDto
{
    /// <summary>
    /// Типы тестирования
    /// </summary>
    public class TestTypesExecute : DtoDictionaryExecute<ImportEntity<TestTypeDto>, DatTestTypes>
	{
		/// <summary>
		/// сохраняем в БД
		/// </summary>
		/// <param name="items">Типы тестирования</param>
		protected override void Execute(System.Collections.Generic.IEnumerable<ImportEntity<TestTypeDto>> items)
		{
			items = items.Where(x => x.ReadyToImport && !x.DbEqualented).ToArray();
			foreach (var testType in items)
			{
				// TryFind with the global ID, falling back to a new record.
				var item = GetItem(testType.Item.TestTypeGlobalId);

				// Copies the key onto the record so a newly built one carries it.
				item.TestTypeGlobalId = testType.Item.TestTypeGlobalId;
				item.SchemeVersionId = testType.Item.SchemeVersionId;
				item.TestTypeCode = testType.Item.TestTypeCode;
				item.TestTypeName = testType.Item.TestTypeName;

				SaveItem(testType.IsNew, item);
			}

			MessageManager.DoProgressStep();
		}
	}
}
