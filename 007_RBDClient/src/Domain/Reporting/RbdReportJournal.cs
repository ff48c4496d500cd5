using NHibernate.Criterion;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using System;

namespace RBD.Client.Domain.Reporting
{
	/// <summary>
	/// Таблица журнала работы с отчетами
	/// </summary>
	[ActiveRecord("rbd_ReportJournal")]
	public class RbdReportJournal : BaseGuidKey<RbdReportJournal>
	{



        #region Поля

	    /// <summary>
	    /// Backing field for Id; the key is assigned by the code rather than generated, so Id must
	    /// be set before saving, or the empty Guid marks the record as unsaved.
	    /// </summary>
	    private Guid _id;

        /// <summary>
		/// ID записи в журнале
		/// </summary>
		[PrimaryKey(PrimaryKeyType.GuidComb, "ReportJournalID",UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
		public override Guid Id
		{
		    get { return _id; }
		    set { _id = value; }
		}

		
		/// <summary>
		/// ID отчета
		/// </summary>
		[Property("ReportCode", NotNull = true)]
		public virtual ReportCode ReportCode { get; set; }
		
		/// <summary>
		/// Экзамен
		/// </summary>
		[BelongsTo("ExamGlobalID")]
		public virtual DatExams Exam { get; set; }

		
		/// <summary>
		/// Пункт
		/// </summary>
		[BelongsTo("StationID")]
		public virtual RbdStations Station { get; set; }

        
		/// <summary>
		/// Сотрудник
		/// </summary>
		[BelongsTo("StationWorkerID")]
		public virtual RbdStationWorkers StationWorker { get; set; }

		
		/// <summary>
		/// Дата
		/// </summary>
		[Property("ExamDate")]
		public string ExamDate { get; set; }

		
		/// <summary>
		/// Код предмета
		/// </summary>
		[Property("SubjectCode")]
		public int? SubjectCode { get; set; }

		
		/// <summary>
		/// Nullable like SubjectCode, so a journal entry need not refer to a particular subject or
		/// test type.
		/// </summary>
		[Property("TestTypeCode")]
		public int? TestTypeCode { get; set; }


		/// <summary>
		/// Код регистрации
		/// </summary>
		[Property("RegistrationCode")]
		public int RegistrationCode { get; set; }
		
		
		/// <summary>
		/// Дата создания
		/// </summary>
		[Property("CreateDate", NotNull = true, Update = false, Insert = false)]
		public virtual DateTime CreateDate { get; set; }

		/// <summary>
		/// Incogneto
		/// </summary>
		[Property("RandomCode")]
        public virtual string RandomCode { get; set; }

        /// <summary>
        /// Stored as text alongside the StationWorker reference, so the name is read from this
        /// column rather than from the linked worker.
        /// </summary>
        [Property("StationWorkerName")]
        public virtual string StationWorkerName { get; set; }

        #endregion

	}
}
