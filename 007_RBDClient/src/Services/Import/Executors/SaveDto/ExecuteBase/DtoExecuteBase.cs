using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.SqlCommand;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Messaging;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Interfaces;

using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase
{
	/// <summary>
	/// Базовый класс для сохранения/обновления данных в БД
	/// </summary>
	/// <typeparam name="T">Тип Dto записи</typeparam>
	/// <typeparam name="U">Тип AR записи</typeparam>
	public abstract class DtoExecuteBase<T, U>
	{
		#region Constructor
		protected DtoExecuteBase() {}
		#endregion

		#region Properties
		/// <summary>
		/// Менеджер сообщений при импорте
		/// </summary>
		public static WizardMessageManager MessageManager
		{
			get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
		}

		/// <summary>
		/// Количество импортируемых записей
		/// </summary>
		protected int ItemCount { get; private set; }

		/// <summary>
		/// Сервис конфигурации
		/// </summary>
		protected static IConfigService ConfigService
		{
			get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
		}

		/// <summary>
		/// Шаг сохранения объектов в базу
		/// </summary>
		protected readonly int Step = ConfigService.ConnectionType == ConnectionType.Local
		                              	? 100
		                              	: 500;

		/// <summary>
		/// Сериализатор
		/// </summary>
		protected static ISerializer Serializer
		{
			get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); }
		}

		/// <summary>
		/// подсистема импорта (0 - РБД, 1 - РКОИ)
		/// </summary>
		protected TORNETOR.Client.Dto.Interfaces.IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>(); } }

		/// <summary>
		/// Обработка источника данных
		/// </summary>
		protected static WizardDataSourceManager DataSourceManager
		{
			get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
		}

		/// <summary>
		/// Настройки мастера импорта
		/// </summary>
		public static WizardSettingsManager WizardSettings
		{
			get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Выполнение пересохранения данных в БД
		/// </summary>
		/// <param name="dto">XML</param>
		public void PreExecute(IEnumerable<T> dto)
		{
			// The sequence is enumerated here and again by Execute, so a lazy query passed in runs
			// twice; an empty input sends no message, skips the flush and never calls Execute.
			ItemCount = dto.Count();

			if (ItemCount > 0)
			{
				MessageManager.SendInfoMessage(StepDescription);

				// Pending session changes are flushed first, so the SQL that Execute issues
				// directly sees rows created earlier in the same session.
				DataSourceManager.Session.Flush();

				Execute(dto);
			}
		}
		
		/// <summary>
		/// Установить количество импортируемых записей
		/// </summary>
		/// <param name="itemCount">количество записей до создания ссылки</param>
		protected void SetItemCount(int itemCount)
		{
			ItemCount = itemCount;
		}

		/// <summary>
		/// Action для сохранения
		/// </summary>
		protected enum ExecuteAction
		{
			Update,
            Insert
		}

		/// <summary>
		/// Сохранить в БД с помощью встроенных MS SQL функций, улучшающих производительность
		/// </summary>
		/// <typeparam name="M">Тип данных объекта</typeparam>
		/// <param name="dto">Список Dto - объектов</param>
		/// <param name="action"> </param>
		/// <param name="command">Команда для исполнения на сервере</param>
		protected void ExecuteNative<M>(IEnumerable<M> dto, ExecuteAction action, string command)
			where M : class
		{
			// The copy is taken so that batches can be removed from it without touching the
			// caller's sequence.
			var originalData = new List<M>(dto); //весь массив данных, который будем обрабатывать партиями

			var processing = 0; //уже обработанные записи

			while (originalData.Count > 0)
			{
				// Each pass takes at most Step items: with Step 500 and 1200 items the batches are
				// 500, 500 and 200, and the message reads "500 из 1200", then "1000 из 1200", then
				// "1200 из 1200".
				var data = originalData.Take(Step).ToArray(); //Остается не больше Step записей
				//изменяем кол-во обработанных записей
				processing += data.Length;
				MessageManager.SendInfoMessage(string.Format(StepDescription + " {0} из {1}", processing, ItemCount));

				var xml = Serializer.Serialize(data);
				// Except compares items by Equals and returns distinct values, so an item equal to
				// one in the batch is dropped too; the loop ends because every batch leaves the
				// list.
				originalData = originalData.Except(data).ToList();
				var c = DataSourceManager.Session.CreateSQLQuery(command);
				c.SetParameter("action", action);
				// The batch XML is bound as a CLOB so a large batch is not cut to the length of an
				// ordinary string parameter.
				c.SetParameter("xml", xml, NHibernateUtil.StringClob);
				c.ExecuteUpdate();

				MessageManager.DoProgressStep();
			}
		}

		/// <summary>
		/// Качественно производит отметку на удаление в базе несколько элементов (если таблица имеет поле IsDeleted)
		/// </summary>
		/// <param name="ids">массив идентификаторов</param>
		protected void MarkIsDeleted(IEnumerable<Guid> ids)
		{
			// An empty id list returns early, so no statement with an empty IN list is built.
			if(ids.Any())
			{
				// Table and key names come from the mapping of U, and the ids are bound through
				// the :ids parameter.
				var query = string.Format("UPDATE {0} SET IsDeleted = 1 WHERE {1} IN (:ids)", typeof (U).TableName(), typeof (U).PrimaryKeyName());
				ActiveRecordExtensions.UpdateHugeData<T, U, Guid>(ids, query);
			}
		}
		/// <summary>
		/// Качественно производит удаление в базе несколько элементов
		/// </summary>
		/// <param name="ids">массив идентификаторов</param>
		protected void DeleteBulk(IEnumerable<Guid> ids)
		{
			if (ids.Any())
			{
				var query = string.Format("DELETE FROM {0} WHERE {1} IN (:ids)", typeof(U).TableName(), typeof(U).PrimaryKeyName());
				ActiveRecordExtensions.UpdateHugeData<T, U, Guid>(ids, query);
			}
		}

		/// <summary>
		/// Безвозвратное удаление
		/// </summary>
		/// <param name="ids"></param>
		protected void MarkPermanentlyDeleted(IEnumerable<Guid> ids)
		{
			if (ids.Any())
			{
				// DeleteType 11 keeps the row in the table and only sets that column.
				var query = string.Format("UPDATE {0} SET DeleteType = 11 WHERE {1} IN (:ids)", typeof(U).TableName(), typeof(U).PrimaryKeyName());
				ActiveRecordExtensions.UpdateHugeData<T, U, Guid>(ids, query);
			}
		}

		/// <summary>
		/// Безвозвратное удаление с указанным признаком удаления
		/// </summary>
		protected void MarkPermanentlyDeleted(IEnumerable<Guid> ids, RBD.Common.Enums.DeleteType deleteType)
		{
			if (ids.Any())
			{
				var query = string.Format("UPDATE {0} SET DeleteType = :deleteType WHERE {1} IN (:ids)", typeof(U).TableName(), typeof(U).PrimaryKeyName());
				ActiveRecordExtensions.UpdateHugeData<T, U, Guid>(ids, query, new Dictionary<string, object> { { "deleteType", (int)deleteType } });
			}
		}

		/// <summary>
		/// Описание шага
		/// </summary>
		protected virtual string StepDescription
		{
			get { return string.Format("Импорт объектов '{0}'", GetDtoDescription()); }
		}

		/// <summary>
		/// Получить описание DTO объекта
		/// </summary>
		/// <returns></returns>
		protected string GetDtoDescription()
		{
			// The description is taken from the first generic argument of the base type, then of T
			// itself, and only then from T, so a wrapper such as ImportEntity<X> is described by
			// X.
			if (typeof(T).BaseType.IsGenericType)
				return typeof(T).BaseType.GetGenericArguments()[0].GetDescription();
			if (typeof (T).IsGenericType)
				return typeof (T).GetGenericArguments()[0].GetDescription();
			return typeof(T).GetDescription();
		}

		protected abstract void Execute(IEnumerable<T> dto);

		/// <summary>
		/// Установить количество записей в прогрессбаре 
		/// </summary>
		protected int CurrentProccess
		{
			get { return _currentProccess; }
			set
			{
				_currentProccess = value;

				// устанавливаем прогрессбар, если количество обработанных записей кратно 500 (или 100) либо все записи обработаны
				if (CurrentProccess % (ItemCount > 10000 ? 500 : 100) == 0 || CurrentProccess == ItemCount)
				{
					// The message and the progress step run on a pool thread, so they may show a
					// later CurrentProccess value than the one that triggered them.
					ThreadPool.QueueUserWorkItem(a =>
					                             	{
														MessageManager.SendInfoMessage(string.Format(StepDescription + " {0} из {1}", CurrentProccess, ItemCount));
					                             		MessageManager.DoProgressStep();
					                             	}
						);
					// The session is flushed at the same points as the progress report, so pending
					// changes are written in chunks of 100 or 500.
					DataSourceManager.Session.Flush();
				}
			}
		}

		/// <summary>
		/// Отметить обработку очередной записи (объекта с данным идентификатором) в прогрессбаре
		/// </summary>
		protected void SetProess(Guid id)
		{
			CurrentProccess += 1;
		}

		protected abstract U GetItem(Object dtoBase);

		/// <summary>
		/// Сохранить элемент
		/// </summary>
		/// <param name="isNew">Нужно ли создавать новый элемент</param>
		/// <param name="item">Обновляемые свойства</param>
		protected virtual void SaveItem(bool isNew, ActiveRecordBase<U> item)
		{
			if (isNew)
				item.Create();
			else
				item.Update();
		}
		#endregion

		private int _currentProccess;
	}
}
