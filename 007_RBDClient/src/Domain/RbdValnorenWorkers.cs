/*
 * Persists workers in rbd_ValnorenWorkers with nested name and document parts, using DeleteType as
 * a soft-deletion mark. Deleted rows can be listed and searched. TryRestore resets the mark after
 * ExistsByPassport finds no live duplicate document. Certificate queries against
 * rbd_CertificatesIssued report which workers are locked.
 */
namespace RBD.Client.Domain
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using Castle.ActiveRecord;
	using Castle.ActiveRecord.Queries;
	using NHibernate.Criterion;
	using RBD.Client.Common.Attributes;
	using RBD.Client.Common.Entity;
	using RBD.Client.Domain.Base;
	using RBD.Client.Domain.Nested;
	using RBD.Common.Enums;
	using System.Collections.Generic;
	using TORNETOR.Client.Dto.Interfaces;

	/// <summary>
	/// Работники РЦОИ (РБД)
	/// </summary>
	[Serializable]
	[ActiveRecord("rbd_ValnorenWorkers", Lazy = true)]
	[Description("Работник РЦОИ")]
	public class RbdValnorenWorkers : BaseGuidKey<RbdValnorenWorkers>, IDeletableItem, IPeople
	{
		/// <summary>
		/// Fio and Document start non-null, so DocumentSeriesNumber and ToString can read them on a
		/// new, unsaved worker.
		/// </summary>
		public RbdValnorenWorkers()
		{
			Fio = new Fio();
			Document = new Document();
		}

		/// <summary>Идентификатор</summary>
		[PrimaryKey(PrimaryKeyType.GuidNGen, Column = "ValnorenWorkerID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.GuidNGen)]
		public override Guid Id { get; set; }

		/// <summary>ФИО</summary>
		[Nested]
		[FioValidator]
		[Description("ФИО работника")]
		public virtual Fio Fio { get; set; }

		/// <summary>Документ сотрудника</summary>
		[Nested]
		[DocumentValidator]
		[Description("Документ работника")]
		public virtual Document Document { get; set; }

		/// <summary>Серия и Номер документа</summary>
		[UniqueValidator]
		[Description("Серия, номер документа")]
		public virtual string DocumentSeriesNumber
		{
			// Joins series and number with one space. A null series drops both the series and the
			// space, and a null number becomes empty. Example: series "4501" and number "123456"
			// give "4501 123456"; a null series with "123456" gives "123456".
			get { return (Document.DocumentSeries == null ? String.Empty : Document.DocumentSeries + " ") + (Document.DocumentNumber ?? String.Empty); }
		}

		/// <summary>Пол</summary>
		[Property]
		public virtual Gender? Sex { get; set; }

		/// <summary>Год рождения</summary>
		[Property(NotNull = true)]
		[Description("Год рождения")]
		[YearValidator]
		[NullValidator]
		public virtual int BirthYear { get; set; }

		/// <summary>Должность</summary>
		[Property]
		[Description("Должность сотрудника РЦОИ")]
		[SizeValidator(1, 255)]
		[NotOnlyDigitValidator]
		[NullValidator]
		public virtual string ValnorenPosition { get; set; }

		/// <summary>Телефоны (*,* - разделитель)</summary>
		[Property]
		[Description("Телефоны")]
		[SizeValidator(1, 255)]
		[NameValidator]
		[NullValidator]
		public virtual string Phones { get; set; }

		/// <summary>Электронные адреса (*,* - разделитель)</summary>
		[Property]
		[Description("Адреса электронной почты")]
		[SizeValidator(1, 255)]
		[NameValidator]
		[EmailValidator]
		[NullValidator]
		public virtual string Mails { get; set; }

		/// <summary>СНИЛС</summary>
		[Property]
		[Description("СНИЛС")]
		[NullValidator]
		public virtual string Snils { get; set; }

		/// <summary>
		/// Тип удаления работника РЦОИ
		/// </summary>
		[Property(NotNull = true)]
		public virtual DeleteType DeleteType { get; set; }

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Запрос всех удаленных сотрудников РЦОИ
		/// </summary>
		public static DeletedObjectEntity[] FindDeletedObjects(int regionId)
		{
			// Only DeleteType.AllRegions rows are returned; other non-None delete types are left
			// out.
			RbdValnorenWorkers[] allDeleted = FindAll(Restrictions.Eq("DeleteType", DeleteType.AllRegions));
			// ItemData puts the number before the series, and null parts format as empty text.
			// Example: number "123456" and series "4501" give "123456 4501".
			return allDeleted.Select(c => new DeletedObjectEntity
			{
				Id = c.Id,
				ItemData = string.Format("{0} {1}", c.Document.DocumentNumber, c.Document.DocumentSeries),
				ItemName = string.Format("{0} {1} {2}", c.Fio.Surname, c.Fio.Name, c.Fio.SecondName)
			}).ToArray();
		}

		/// <summary>
		/// Запрос удаленных сотрудников РЦОИ
		/// </summary>
		public static RbdValnorenWorkers[] FindDeleted(string surname, string name, string secondName, string docSeries, string docNumber)
		{
			// All six conditions must hold: an exact name and document match, plus any DeleteType
			// other than None.
			var conds = new List<ICriterion>
			{
				Restrictions.Eq("Fio.Surname", surname),
				Restrictions.Eq("Fio.Name", name),
				Restrictions.Eq("Fio.SecondName", secondName),
				Restrictions.Eq("Document.DocumentSeries", docSeries),
				Restrictions.Eq("Document.DocumentNumber", docNumber),
				Restrictions.Not(Restrictions.Eq("DeleteType", DeleteType.None))
			};

			return FindAll(conds.ToArray());
		}

		public virtual List<RestoredInfo> CanRestore()
		{
			return RestoredInfo.SuccessfulOne(this);
		}

		public virtual List<RestoredInfo> TryRestore(DeleteType deleteType)
		{
			// The duplicate check needs a document type; without one the worker is restored
			// unchecked. Passing Id keeps the worker from matching its own row.
			if (Document.DocumentType != null && ExistsByPassport(Document.DocumentType.CodeField, Document.DocumentSeries, Document.DocumentNumber, Id))
				return RestoredInfo.FailOne(this, RestoreResult.DublicateByDocument);

			// Restoring clears the soft-deletion mark and saves immediately.
			DeleteType = DeleteType.None;
			Save();
			return RestoredInfo.SuccessfulOne(this);
		}

		/// <summary>
		/// Сотрудник с таким документом уже есть?
		/// </summary>
		public static bool ExistsByPassport(int docType, string series, string number, Guid? id)
		{
			var conds = new List<ICriterion>
			{
				Restrictions.Eq("DeleteType", DeleteType.None),
				Restrictions.Eq("Document.DocumentType.Code", docType),
				Restrictions.Eq("Document.DocumentSeries", series),
				Restrictions.Eq("Document.DocumentNumber", number)
			};

			// A supplied id is excluded, so an existing worker is compared only with others. Only
			// non-deleted workers count as duplicates.
			if (id.HasValue)
				conds.Add(Restrictions.Not(Restrictions.Eq("Id", id)));

			return Exists(conds.ToArray());
		}

		/// <summary>
		/// Проверить возможность удаления сотрудника РЦОИ
		/// </summary>
		public static LockType IsValnorenWorkerHasCertificate(Guid workerId)
		{
			// The {0} slot receives the worker filter, giving one result row per certificate
			// issued to that worker.
			var qargs = new SimpleQuery<Guid>(typeof(RbdValnorenWorkers), QueryLanguage.Sql,
				string.Format(ValnorenWorkerHasCertificate_query, "and ValnorenWorkerID = :workerId"));
			qargs.SetParameter("workerId", workerId);
			var result = qargs.Execute();

			// Any row means at least one certificate references the worker, which yields
			// HasCertificateValnorenWorker.
			return (result.Length > 0) ? LockType.HasCertificateValnorenWorker : LockType.NotLocked;
		}

		/// <summary>
		/// Получить список Ids всех "заблокированных" сотрудников РЦОИ
		/// </summary>
		public static Guid[] ValnorenWorkersHasCertificateIds()
		{
			// With an empty filter this returns worker ids from every issued certificate. A worker
			// with several certificates appears once per certificate, because the SQL has no
			// DISTINCT.
			var qargs = new SimpleQuery<Guid>(typeof(RbdValnorenWorkers), QueryLanguage.Sql,
				string.Format(ValnorenWorkerHasCertificate_query, string.Empty));
			return qargs.Execute();
		}

		#region private
		protected static IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
		}

		/// <summary>
		/// Appended text lands after the not-null test, so any filter must begin with "and".
		/// </summary>
		private const string ValnorenWorkerHasCertificate_query = "SELECT ValnorenWorkerID FROM rbd_CertificatesIssued where ValnorenWorkerID is not null {0}";

		#endregion

		/// <summary>
		/// The display text is the full name from Fio.
		/// </summary>
		public override string ToString()
		{
			return Fio.ToString();
		}
	}
}
