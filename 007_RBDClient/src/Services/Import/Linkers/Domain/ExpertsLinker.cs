using System;
using System.Collections.Generic;
using System.Linq;

using TORNETOR.Client.Dto;

using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using CheckersExtensions = RBD.Client.Services.Import.DataSource.FormatCheckers.CheckersExtensions;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Linkers.Base;

using RBD.Common.Enums;
using RBD.Client.Common.Entity;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Связывает перечень данных ImportExpertEntity
    /// </summary>
    public class ExpertsLinker : LinkerBase<ImportExpertEntity, ExpertsDto, Guid>
    {
		private HashSet<Guid> _governmentsIds = new HashSet<Guid>();
		private HashSet<Guid> _schoolsIds = new HashSet<Guid>();

		#region Create

		public ExpertsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			LinkerFill(source.Experts);
		}

		#endregion

		#region Corrections

		protected override void Corrections(ImportExpertEntity entity)
		{
			base.Corrections(entity);

			// озвращаем форматы для ОО и МСУ из-за TORNETOR-4506: Разрешить i id год рождения и дол NM-4232: Стандартное значение реквизитов "Пол" и "Год рождения" для данных экспорта с портала РКОИ
            if (WizardSettings.Sender == ImportSenderType.Xml && (Key.IsValnoren || Key.IsMoyo))
            {
                // A null birth year or position becomes an empty string, which lets XML from the
                // VALNOREN or MOYO pass the format checks.
                entity.Item.BirthYear = string.IsNullOrEmpty(entity.Item.BirthYear) ? string.Empty : entity.Item.BirthYear;
                entity.Item.Position = string.IsNullOrEmpty(entity.Item.Position) ? string.Empty : entity.Item.Position;
            }

		}

		#endregion

		#region LinkItem

		protected override void LinkItem(ImportExpertEntity entity)
		{
			// в любом случае для нашей БД не предусмотрен импорт данных помеченных на удаление
			if (!entity.IsDeleted)
                entity.IsDeleted = entity.Item.IsDeleted;

			// пытаемся присоединиться к DbItem
			TryToAttachDbItem(ref entity);

			// скрываем помеченные на удаление
			TryHideDeleted(ref entity, entity.With(c => c.DbItem).Return(c => c.IsDeleted, false));


			// присоединяем вид образования Типы
			if (entity.Item.EducationTypeDto == null && (entity.Item.EducationTypeCode != null || entity.Item.EducationType != null))
			{
				var educationTypeCode = entity.Item.EducationTypeCode;
				var educationTypeId = entity.Item.EducationType;
				// The callbacks apply one lookup to every item with the same code or id. Other
				// items are then skipped by the null-DTO check. On failure, both code and id are
				// cleared so the item no longer refers to a missing type.
				TryFindEducationType(ref entity, educationTypeCode, educationTypeId,
				                                dto =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationTypeCode == educationTypeCode))
				                                	{
				                                		c.Item.EducationType = dto.EduTypeID;
				                                		c.Item.EducationTypeDto = dto;
				                                	}
				                                },
				                                () =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationTypeCode == educationTypeCode))
				                                	{
				                                		c.Item.EducationType = null;
				                                		c.Item.EducationTypeCode = null;
				                                	}
				                                },
				                                dto =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationType == educationTypeId))
				                                		c.Item.EducationTypeDto = dto;
				                                },
				                                () =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationType == educationTypeId))
				                                	{
				                                		c.Item.EducationType = null;
				                                		c.Item.EducationTypeCode = null;
				                                	}
				                                });
			}

			// присоединяем вид образования Формы
			if (entity.Item.EducationKindDto == null && (entity.Item.EducationKindCode != null || entity.Item.EducationKind != null))
			{
				var educationKindCode = entity.Item.EducationKindCode;
				var educationKindId = entity.Item.EducationKind;
				TryFindEducationKind(ref entity, educationKindCode, educationKindId,
				                                dto =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationKindCode == educationKindCode))
				                                	{
				                                		c.Item.EducationKind = dto.EduKindID;
				                                		c.Item.EducationKindDto = dto;
				                                	}
				                                },
				                                () =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationKindCode == educationKindCode))
				                                	{
				                                		c.Item.EducationKind = null;
				                                		c.Item.EducationKindCode = null;
				                                	}
				                                },
				                                dto =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationKind == educationKindId))
				                                		c.Item.EducationKindDto = dto;
				                                },
				                                () =>
				                                {
				                                	foreach (var c in Items.Where(c => c.Item.EducationKind == educationKindId))
				                                	{
				                                		c.Item.EducationKind = null;
				                                		c.Item.EducationKindCode = null;
				                                	}
				                                });
			}

			// присоединяем ОО
			if (entity.Item.SchoolDto == null && entity.Item.School != null)
			{
				var schoolId = entity.Item.School.Value;
                // Ids that are found are collected in _schoolsIds so that AfterLink links those
                // schools. When no school is found, the reference is cleared on every item that
                // used it.
                var schoolEntity = TryFindSchool(ref entity, ref _schoolsIds, schoolId, true);
                if (schoolEntity != null)
                foreach (var contact in Items.Where(c => c.Item.School == schoolId))
			    {
			        contact.Item.SchoolDto = schoolEntity.Item;
			    }
                else foreach (var contact in Items.Where(c => c.Item.School == schoolId))
                    contact.Item.School = null;
			}

			// присоединяем МСУ
			if (entity.Item.GovernmentDto == null && entity.Item.Government != null)
			{
				var governmentId = entity.Item.Government.Value;
				// The same pattern applies as for schools, with ids collected in _governmentsIds
				// for AfterLink.
				var govEntity = TryFindGovernment(ref entity, ref _governmentsIds, governmentId, true);
                if (govEntity != null)
				foreach (var contact in Items.Where(c => c.Item.Government == governmentId))
					contact.Item.GovernmentDto = govEntity.Item;
                else foreach (var contact in Items.Where(c => c.Item.Government == governmentId))
                    contact.Item.Government = null;
			}
		}

		#endregion

		protected override void AfterLink(HashSet<ImportExpertEntity> items, bool replace)
		{
			// When replace is true, the linked set becomes the source list. Otherwise related EE
			// records for these experts are loaded from the database.
			if (replace) Source.Experts = items.ToList();
			else // заменяем/обновляем тех, которые уже в базе
				DataSourceHelper.GetEEByExpertsFromDb(Source, items.Select(c => c.DtoId));
			// Schools and governments referenced by experts are linked only after the experts, and
			// only when at least one was found.
			if (_schoolsIds.Count > 0)
				new SchoolsLinker(Source, ImportGroup.ImportableOO, false).Link((from c in Source.Schools where (_schoolsIds.Contains(c.DtoId)) select c).ToList(), false);
			if (_governmentsIds.Count > 0)
				new GovernmentsLinker(Source,  ImportGroup.ImportableOO, false).Link((from c in Source.Governments where (_governmentsIds.Contains(c.DtoId)) select c).ToList(), false);

		}

		#region Filling

		/// <summary>
		/// Заполнение существующих ExistsItems
		/// </summary>
		public override void FillExists()
		{
			// FIS imports do not pull in any existing records.
			if (WizardSettings.Sender == ImportSenderType.Fis) return;
			// Для МОЮО проставляем МСУ экспертам, у которых он не указан.
            if (Key.IsMoyo && Source.Sender.SenderType == ImportSenderType.File)
                foreach (var c in Items.Where(c => c.Item.Government == null))
				{
                    // The MSU is filled in before the ids are collected, so these experts are then
                    // linked to the MOYO's own government.
                    c.Item.Government = Key.MOYOId;
				}

			// получаем все Id загруженных (ImportExpertEntity - DtoId) не присоединённых, не чужих
			var notAttachedIds = new HashSet<Guid>();
			// Only items that are neither forced nor already linked are looked up in the database.
			notAttachedIds.UnionWith(Items.Where(c => !c.Forced && !c.Linked).Select(c => c.DtoId));

			// якорный
			ExistsItems.UnionWith(RbdExperts.FindDtoAllByExperts(notAttachedIds));

			// выясняем какие Id связаны со Items
			var associateIds = new HashSet<Guid>();
			associateIds.UnionWith(Source.ExpertsSubjects.Select(c => c.Item.Expert));
            //идентификаторы сотрудников использующихся в планировании учитываются только если с доступны операции с планированием
		    if (WizardSettings.AllowImportPlanning)
		    {
                associateIds.UnionWith(Source.ExpertsExams.Select(c => c.Item.Expert));    
		    }
			// исключаем найденные иды из Items
			var currentIds = new HashSet<Guid>();
			currentIds.UnionWith(Items.Select(c => c.DtoId));
			// Ids that are already loaded are removed, so the same expert is never inserted twice.
			associateIds.ExceptWith(currentIds);

			// дополняем ExistsItems к Items
			if (associateIds.Count > 0)
			{
				var existsItems = RbdExperts.FindDtoAllByExperts(associateIds);
				InsertExistentsInSource(existsItems, false, true);
			}
            // получаем записи ссылающиеся на удаленные ОО
			if (WizardSettings.AllowPermanentDeletion)
			{
				var schoolIds = from c in Source.Schools where (c.IsDeletedPermanently) select c.DtoId;
				// This collects experts in the database that point to schools being deleted
				// permanently. Experts already in Items are removed so they are not inserted
				// again.
				var permanentlyDeletedItems = RbdExperts.FindDtoAllBySchools(schoolIds);
				permanentlyDeletedItems.ExceptWith(Items.Select(c => c.Item));
				InsertExistentsInSource(permanentlyDeletedItems, false, false);
				var newIds = new HashSet<Guid>();
				newIds.UnionWith(permanentlyDeletedItems.Select(c => c.DtoID));
				// Inserted records are then added to Source.Experts once each, so they are carried
				// into the import.
				foreach (var c in Items.Where(c => newIds.Contains(c.DtoId)))
					if (!Source.Experts.Contains(c)) Source.Experts.Add(c);
			}
		}

		/// <summary>
		/// Проверка дубликатов
		/// </summary>
		/// <param name="items"></param>
		public override void FillDuplicates(HashSet<ImportExpertEntity> items)
		{
			var comparer = new CheckersExtensions.DtoCopmarerEqualDuplicate<ExpertsDto>(ConfigService.DuplicateCheck);

			// существующие записи загружаемые из файла
			var importItems = items.Where(c => c.IsNotBrokenHidden && !c.IsDeleted);
			// все Id загруженных
			var importedIds = new HashSet<Guid>();
			importedIds.UnionWith(items.Select(c => c.DtoId));

			var dtos = new HashSet<ExpertsDto>();
			dtos.UnionWith(importItems.Select(c => new ExpertsDto
			                                       {
			                                       	Name = c.Item.Name,
			                                       	Surname = c.Item.Surname,
			                                       	SecondName = c.Item.SecondName,
			                                       	DocumentTypeCode = c.Item.DocumentTypeCode,
			                                       	DocumentNumber = c.Item.DocumentNumber,
			                                       	DocumentSeries = c.Item.DocumentSeries,
			                                       	// только для проверки дубликата!!! BirthYearInt не очищенное, каждый день меняющееся поле,
			                                       	// для того чтобы не присоединять внесённые информацию о дублике, если структура не изменилась
			                                       	BirthYear = c.Item.BirthYearInt.ToString()
			                                       }));
			// записи экспертов в базе, не входящие в загружаемые
			var dbExpLinq = DataSourceManager.ExpertsDbDocumentEntities.Where(c => !importedIds.Contains(c.DtoID));
			// The comparer decides equality according to ConfigService.DuplicateCheck. Which
			// fields count therefore depends on configuration.
			var duplicateIds = from c in dbExpLinq.Intersect(dtos, comparer) select c.DtoID;
			
			if (duplicateIds.Any())
			{
				var removeDuplicates = RbdExperts.FindDtoAllByExperts(duplicateIds);
				InsertExistentsInSource(removeDuplicates, false, false);
			}
			// обновление информации о дубликтах в записях Items не выполняется, оно выполняется в общем вызове FillDuplicates
		}

		/// <summary>
		/// Проверка на удаление
		/// </summary>
		/// <param name="items"></param>
		public override void FillPermanentlyDeleted(HashSet<ImportExpertEntity> items)
		{
			var itemsIds = new HashSet<Guid>();
			itemsIds.UnionWith(items.Select(c => c.DtoId));

			var fullDictIds = new HashSet<Guid>();
			// Ids that came from a file source are excluded from the ownership rule below. A
			// file-imported expert is never marked deleted just because the list says it is not
			// ours.
			fullDictIds.UnionWith(from c in items where (c.ImportSource.SourceType == SourceType.File) select c.DtoId);

			// все записи  в базе, которыми мы владеем
			var mineInDbIds = new HashSet<Guid>();
			mineInDbIds.UnionWith(RbdExperts.GetAllMineIds());

			var allInDbIds = new HashSet<Guid>();
			allInDbIds.UnionWith(RbdExperts.GetAllIds());


			var permanentlyDeletedIds = new HashSet<Guid>();

			// пытаемся найти записи из ExpertsIds отсутствующие в Items, которые более не экспортируются, в наличии
			permanentlyDeletedIds.UnionWith((from c in Source.ExpertsIds where (!c.IsExportable && allInDbIds.Contains(c.DtoId)) select c.DtoId));
			// пытаемся найти записи из ExpertsIds, которые мы не большее не владеем
			permanentlyDeletedIds.UnionWith(from c in Source.ExpertsIds
																			where (c.IsExportable && !c.IsMine && (mineInDbIds.Contains(c.DtoId)) && !fullDictIds.Contains(c.DtoId))
																			select c.DtoId);

			// получившиеся Id - явлюятся кандидатами на "коррекцию удаления", подгружаем их в ExistsItems
			var existsIds = permanentlyDeletedIds.Except(itemsIds);
			var existsItems = new HashSet<ExpertsDto>();
			existsItems.UnionWith(RbdExperts.FindDtoAllByExperts(existsIds));
			InsertExistentsInSource(existsItems, false, false);


			// Every item whose id is a deletion candidate is locked in the interface, flagged both
			// as an entity and in its DTO as deleted and permanently deleted, and marked changed.
			// It is then added back to Source.Experts once, so it is written out as a deletion
			// correction.
			foreach (var c in Items.Where(c => permanentlyDeletedIds.Contains(c.DtoId)))
			{
				c.IsLockedInInterface = true;
				c.IsChanged = true;
				c.IsDeleted = true;
				c.Item.IsDeleted = true;
				c.IsDeletedPermanently = true;
				c.AddInfo("Коррекция устаревших данных! Эксперт более не экспортируется в данный " + (Key.IsMoyo ? "МСУ" : "ОО") + ".");
				if (!Source.Experts.Contains(c)) Source.Experts.Add(c);
			}
		}

		#endregion
	}
}
