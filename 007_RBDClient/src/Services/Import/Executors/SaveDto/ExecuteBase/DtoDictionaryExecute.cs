using System;
using Castle.ActiveRecord;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase
{
	/// <summary>
	/// Базовый класс для загрузки объектов (отдельных объектов) справочников в БД
	/// </summary>
	/// <typeparam name="T">Тип Dto записи</typeparam>
	/// <typeparam name="U">Тип AR записи</typeparam>
	public abstract class DtoDictionaryExecute<T, U> : DtoExecuteBase<T, U>
		where U : ActiveRecordBase<U>, new()
	{
		/// <summary>
		/// Описание шага
		/// </summary>
		protected override string StepDescription
		{
			get { return string.Format("Импорт справочника '{0}'.", GetDtoDescription()); }
		}

		protected override U GetItem(Object id)
		{
			// An id with no row gives a new, empty item, so the caller must set every field, the
			// key included.
			return ActiveRecordBase<U>.TryFind(id) ?? new U();
		}
	}
}
