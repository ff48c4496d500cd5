/*
 * Extension queries over an ImportDataSource used by format checks. Each one filters a single
 * collection of loaded import entities by fixed criteria and returns either a deferred sequence or
 * a yes/no answer.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;
using RBD.Client.Domain;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
	public static class Extensions
	{
		public static IEnumerable<ImportEntity<ExamsDto>> GetEgeChemicalExams(this ImportDataSource datasource)
		{
			// Both conditions must match, and the subject name check is exact and case-sensitive.
			return datasource.Exams.Where(c => c.Item.SubjectDto.TestTypeCode == 4 && c.Item.SubjectDto.SubjectName == "Химия");
		}

		/// <summary>
		/// Адреса ОО из загружаемых данных (строки адресов несут идентификатор ОО); удалённые не входят.
		/// </summary>
		public static IEnumerable<SchoolAddressDto> GetSchoolAddress(this ImportDataSource datasource, System.Guid school)
		{
			return datasource.SchoolAddress.Where(c => c.Item.School == school && !c.IsDeleted).Select(c => c.Item);
		}

		public static bool IsRealRegionExam(this ImportDataSource datasource)
		{
			// True if any setting is ready to import, is not deleted, is named for chemical lab
			// control, and has a text value equal to the real-regional-exam enum number written as
			// a string.
			return datasource.RegionSettings.Any(c => c.ReadyToImport
				&& !c.IsDeleted
				&& c.Item.Value == ((int) ChemicalLabSettingValue.RealRegionalExam).ToString()
				&& c.Item.SettingName == RegionSettingType.ChemicalLabControl.GetFieldValue());
		}
	}
}
