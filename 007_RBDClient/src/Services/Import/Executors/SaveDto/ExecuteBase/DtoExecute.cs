using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain.Base;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase
{
	/// <summary>
	/// Базовый класс одиночного объекта (для импорта технологом). 1 элемент - 1 экзекьютор
	/// </summary>
	/// <typeparam name="T">Тип DTO объекта</typeparam>
	/// <typeparam name="U">Тип AR класса</typeparam>
	public abstract class DtoExecute<T, U> : DtoExecuteBase<T, U>
		where U : BaseGuidKey<U>, new()
	{
		#region Methods

		/// <summary>
		/// Удалить объекты
		/// </summary>
		/// <param name="ids">Идентификаторы объектов</param>
		protected virtual void Delete(IEnumerable<Guid> ids)
		{
			foreach (var id in ids)
			{
				// Ids with no row are skipped, and each found item is deleted and flushed one at a
				// time.
				var item = ActiveRecordBase<U>.TryFind(id);
				if (item != null)
				{
					item.DeleteAndFlush();
				}
			}
		}

		/// <summary>
		/// Получить информацию
		/// </summary>
		/// <param name="dto">DTO объект</param>
		/// <returns>AR объект</returns>
		protected override U GetItem(Object dto)
		{
			var dtoBase = dto as DtoBase;
			if (dtoBase == null)
			{
				throw new NHibernate.TypeMismatchException("Тип аргумента должен быть DtoBase");
			}

			// A new item gets the DTO id as its key; for an existing one Find is used rather than
			// TryFind, so an id with no row fails here.
			return dtoBase.IsNew ? new U {Id = dtoBase.DtoID} : ActiveRecordBase<U>.Find(dtoBase.DtoID);
		}

		/// <summary>
		/// Сохранить также данные о времени создания и обновления
		/// </summary>
		/// <param name="dto">Dto</param>
		/// <param name="item">AR</param>
		protected virtual void SaveItem(DtoBase dto, U item)
		{
			var recordBase = item as BaseGuidCreateDate<U>;
			var dtoBase = dto as DtoCreateDateBase;
			if (recordBase != null && dtoBase != null)
			{
				// UpdateDate is the local time, while ImportUpdateDate and ImportCreateDate keep
				// the dates carried by the DTO; ImportCreateDate is set only on insert.
				recordBase.UpdateDate = DateTimeService.Now;
				recordBase.ImportUpdateDate = dtoBase.UpdateDate;
			}
			if (dto.IsNew)
			{
				if (recordBase != null && dtoBase != null)
				{
					recordBase.ImportCreateDate = dtoBase.CreateDate;
				}
				item.Create();
			}
			else
			{
				item.Update();
			}
		}

		/// <summary>
		/// Обновить объекты в базе (заменить все ссылки)
		/// </summary>
		/// <param name="items">Массив объектов для обновления</param>
		/// <param name="query">Выполняемый SQL</param>
		/// <param name="linkQueries">Массив SQL для обновления ссылочных объектов</param>
		public void UpdateDuplicatesInDb(IEnumerable<IDuplicated> items, string query, string linkQueries = null)
		{
			var importedGroupIds = new HashSet<Guid>();
			// Only groups whose main entity is ready to import and has a non-empty GroupId count;
			// duplicates of the other groups are left alone.
			importedGroupIds.UnionWith(
				items.Where(c => ((IImportEntity)c).ReadyToImport && c.GroupId != Guid.Empty && c.IsMainEntity)
				     .Select(c => c.GroupId));
			if (!importedGroupIds.Any()) return;
			// itemIds is lazy and is evaluated by both Any and UpdateHugeData.
			var itemIds = items.Where(c => importedGroupIds.Contains(c.GroupId) && !c.IsMainEntity).Select(c => ((IImportEntity)c).DtoId);
			if (!itemIds.Any()) return;
			// The flush is skipped only when Key.IsValnoren is true.
			if (!Key.IsValnoren) DataSourceManager.Session.Flush();
			ActiveRecordExtensions.UpdateHugeData<T, U, Guid>(itemIds, query);
			if (string.IsNullOrEmpty(linkQueries)) return;

			// This selection does not require ReadyToImport, so link queries run for every main
			// entity that has a group.
			var actualItems = items.Where(c => c.GroupId != Guid.Empty && c.IsMainEntity);
			// linkQueries holds several SQL statements separated by '^'; empty parts, such as one
			// after a trailing '^', are skipped.
			var queries = linkQueries.Split('^');
			foreach (var actualItem in actualItems)
			{
				var duplicatesIds = actualItem.Duplicates.Select(c => ((IImportEntity)c).DtoId);
				foreach (var refreshQuery in queries)
				{
					if (string.IsNullOrEmpty(refreshQuery))
						continue;

					var rq = new SimpleQuery<T>(typeof (U), QueryLanguage.Sql, refreshQuery);
					// Each statement must declare both :mainId and :duplicatesIds; it runs once
					// per main entity, with that entity's duplicate ids.
					rq.SetParameter("mainId", ((IImportEntity)actualItem).DtoId);
					rq.SetParameterList("duplicatesIds", duplicatesIds.ToArray());
					rq.Execute();
				}
			}
		}

		/// <summary>
		/// Сохранить БД, данные, которые пришли без Guid (без Dto объекта), ID вычислить из других полей
		/// </summary>
		/// <typeparam name="TDto">Dto объекта, с ID, высчитанным из других полей</typeparam>
		/// <param name="items">Элементы</param>
		public void SaveToDb<TDto>(IEnumerable<TDto> items) where TDto : class
		{
			SaveToDb(items, GetStoredProcedureName());
		}

		/// <summary>
		/// Сохранение объектов в БД, пришедших через сериализованный объект
		/// </summary>
		/// <typeparam name="TDto">Dto, ID которого определяется не из Guid данных</typeparam>
		/// <param name="items">Элементы для сохранения</param>
		/// <param name="storedProcedureName"> </param>
		protected void SaveToDb<TDto>(IEnumerable<TDto> items, string storedProcedureName)
			where TDto : class
		{
			// A count that is already set is kept, so the progress text can show a total different
			// from the number of items in this call.
			if (ItemCount == 0)
				SetItemCount(items.Count());

			var query = string.Format("exec {0} :action, :xml", storedProcedureName);

			ExecuteNative(items, ExecuteAction.Insert, query);
		}


		/// <summary>
		/// Сохранить закрытия
		/// </summary>
		/// <param name="items">
		/// Закрения по дате
		/// </param>
		protected void SaveLockByDate(IEnumerable<LockByDateDto> items)
		{
			SaveToDb(items, "usp_LockByDateDto_fromXml");
		}

		#endregion

		#region Methods
		/// <summary>
		/// Получить хранимую процедуру
		/// </summary>
		/// <returns>имя хранимой процедуры</returns>
		private string GetStoredProcedureName()
		{
			// The procedure name comes from an attribute on the concrete executor class; without
			// it a NotImplementedException is thrown.
			var attribute = GetType().GetAttribute<MssqlStoredProcedureLoadFromXmlAttribute>();
			if (attribute == null)
			{
				throw new NotImplementedException(string.Format("Не задан атрибут MssqlStoredProcedureLoadFromXmlAttribute для класса ({0})", GetType().Name));
			}

			return attribute.StoredProcedureName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Сервис времени
		/// </summary>
		protected static IDateTimeService DateTimeService
		{
			get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); }
		}
		#endregion
	}
}
