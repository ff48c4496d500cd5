using System;
using System.Xml.Serialization;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.Templates
{
	/// <summary>
	/// A set of filter options for loading school data. Each option is true, false or unset (null).
	/// </summary>
	[Serializable]
	public class ImportOyTemplate : IOyChecks
	{
		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - УДАЛЕННЫЕ ОУ
		///  </summary>
		private Nullable<bool> oyDeleted;

		/// Фильтр при загрузке данных об ОУ - УДАЛЕННЫЕ ОУ
		public Nullable<bool> OYDeleted
		{
			get { return oyDeleted; }
			set { oyDeleted = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - ОУ, для которых заведены аудитории, где есть участники
		///  </summary>
		private Nullable<bool> deletedOyWithParticipants;

		/// Фильтр при загрузке данных об ОУ - ОУ, для которых заведены аудитории, где есть участники
		public Nullable<bool> DeletedOYWithParticipants
		{
			get { return deletedOyWithParticipants; }
			set { deletedOyWithParticipants = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - ОУ, для которых заведены аудитории, где есть планирование
		///  </summary>
		private Nullable<bool> deletedOyWithPlanning;

		/// Фильтр при загрузке данных об ОУ - ОУ, для которых заведены аудитории, где есть планирование
		public Nullable<bool> DeletedOYWithPlanning
		{
			get { return deletedOyWithPlanning; }
			set { deletedOyWithPlanning = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - Критические ошибки формата данных
		///  </summary>
		private Nullable<bool> oyCryticalFormat;

		/// Фильтр при загрузке данных об ОУ - Критические ошибки формата данных
		public Nullable<bool> OYCryticalFormat
		{
			get { return oyCryticalFormat; }
			set { oyCryticalFormat = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - Новые ОУ
		///  </summary>
		private Nullable<bool> oyNew;

		/// Фильтр при загрузке данных об ОУ - Новые ОУ
		public Nullable<bool> OYNew
		{
			get { return oyNew; }
			set { oyNew = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - ОУ с изменениями
		///  </summary>
		private Nullable<bool> oyChanged;

		/// Фильтр при загрузке данных об ОУ - ОУ с изменениями
		public Nullable<bool> OYChanged
		{
			get { return oyChanged; }
			set { oyChanged = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - Устаревшие ОУ
		///  </summary>
		private Nullable<bool> oyObsolete;

		/// Фильтр при загрузке данных об ОУ - Устаревшие ОУ
		public Nullable<bool> OYObsolete
		{
			get { return oyObsolete; }
			set { oyObsolete = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - Успешный поиск ОУ по второму коду
		///  </summary>
		private Nullable<bool> oyCodeChanged;

		/// Фильтр при загрузке данных об ОУ - Успешный поиск ОУ по второму коду
		public Nullable<bool> OYCodeChanged
		{
			get { return oyCodeChanged; }
			set { oyCodeChanged = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ОУ
		///          
		///             - УДАЛЕННЫЕ ОУ С СТАТУСОМ СБОР
		///  </summary>
		private Nullable<bool> deletedOyWithSbor;

		/// Фильтр при загрузке данных об ОУ - УДАЛЕННЫЕ ОУ С СТАТУСОМ СБОР
		public Nullable<bool> DeletedOYWithSbor
		{
			get { return deletedOyWithSbor; }
			set { deletedOyWithSbor = value; }
		}

		/// <summary>
		/// Hash over all nine filter options, in a fixed order, used to detect edits since loading.
		/// A property added to this class must also be added here, or changing it will not mark the
		/// template as changed.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// An unset option contributes 2, so that null differs from both false and true.
			// Boolean hashes are 0 for false and 1 for true. For example, with only the first
			// option set to true and the rest null, the first step gives 17 * 37 + 1 = 630. Then
			// each of the eight later steps multiplies by 37 and adds 2. The sum is allowed to
			// overflow, which is harmless because the project does not enable overflow checking by
			// default.
			hash = hash * 37 + (OYDeleted.HasValue ? OYDeleted.GetHashCode() : 2);
			hash = hash * 37 + (DeletedOYWithParticipants.HasValue ? DeletedOYWithParticipants.GetHashCode() : 2);
			hash = hash * 37 + (DeletedOYWithPlanning.HasValue ? DeletedOYWithPlanning.GetHashCode() : 2);
			hash = hash * 37 + (OYCryticalFormat.HasValue ? OYCryticalFormat.GetHashCode() : 2);
			hash = hash * 37 + (OYNew.HasValue ? OYNew.GetHashCode() : 2);
			hash = hash * 37 + (OYChanged.HasValue ? OYChanged.GetHashCode() : 2);
			hash = hash * 37 + (OYObsolete.HasValue ? OYObsolete.GetHashCode() : 2);
			hash = hash * 37 + (OYCodeChanged.HasValue ? OYCodeChanged.GetHashCode() : 2);
			hash = hash * 37 + (DeletedOYWithSbor.HasValue ? DeletedOYWithSbor.GetHashCode() : 2);
			return hash;
		}
	}
	/// <summary>
	/// A set of filter options for loading exam participant data. Each option is true, false or
	/// unset.
	/// </summary>
	[Serializable]
	public class ImportParticipantsTemplate : IParticipantsChecks
	{
		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - УДАЛЕННЫЕ УЧАСТНИКИ
		/// </summary>
		private Nullable<bool> participantDeleted;

		/// Фильтр при загрузке данных об участниках - УДАЛЕННЫЕ УЧАСТНИКИ
		public Nullable<bool> ParticipantDeleted
		{
			get { return participantDeleted; }
			set { participantDeleted = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - Участники, у которых есть удаленные экзамены
		/// </summary>
		private Nullable<bool> participantWithDeletedExams;

		/// Фильтр при загрузке данных об участниках - Участники, у которых есть удаленные экзамены
		public Nullable<bool> ParticipantWithDeletedExams
		{
			get { return participantWithDeletedExams; }
			set { participantWithDeletedExams = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - УЧАСТНИКИ БЕЗ ЭКЗАМЕНОВ
		/// </summary>
		private Nullable<bool> participantWithoutExams;

		/// Фильтр при загрузке данных об участниках - УЧАСТНИКИ БЕЗ ЭКЗАМЕНОВ
		public Nullable<bool> ParticipantWithoutExams
		{
			get { return participantWithoutExams; }
			set { participantWithoutExams = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - У участников изменились персональные данные
		/// </summary>
		private Nullable<bool> participantPersonalDataChanged;

		/// У участников изменились персональные данные
		public Nullable<bool> ParticipantPersonalDataChanged
		{
			get { return participantPersonalDataChanged; }
			set { participantPersonalDataChanged = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///            - Критические ошибки формата данных
		/// </summary>
		private Nullable<bool> participantCryticalFormat;

		/// Критические ошибки формата данных
		public Nullable<bool> ParticipantCryticalFormat
		{
			get { return participantCryticalFormat; }
			set { participantCryticalFormat = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///            - Новые участники
		/// </summary>
		private Nullable<bool> participantNew;

		/// Новые участники
		public Nullable<bool> ParticipantNew
		{
			get { return participantNew; }
			set { participantNew = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///            - Участники с изменениями
		/// </summary>
		private Nullable<bool> participantChanged;

		/// Участники с изменениями
		public Nullable<bool> ParticipantChanged
		{
			get { return participantChanged; }
			set { participantChanged = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - Устаревшие участники
		/// </summary>
		private Nullable<bool> participantObsolete;

		/// Устаревшие участники
		public Nullable<bool> ParticipantObsolete
		{
			get { return participantObsolete; }
			set { participantObsolete = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - Успешный поиск участника по второму коду
		/// </summary>
		private Nullable<bool> participantCodeChanged;

		/// Успешный поиск участника по второму коду
		public Nullable<bool> ParticipantCodeChanged
		{
			get { return participantCodeChanged; }
			set { participantCodeChanged = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///             - Код участника не уникален
		/// </summary>
		private Nullable<bool> participantCodeNonUnique;

		/// Код участника не уникален
		public Nullable<bool> ParticipantCodeNonUnique
		{
			get { return participantCodeNonUnique; }
			set { participantCodeNonUnique = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных об участниках
		///            - Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на загружаемые ОУ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования
		/// </summary>
		private Nullable<bool> participantCryticalPlanningChanges;

		/// Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на загружаемые ОУ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования
		public Nullable<bool> ParticipantCryticalPlanningChanges
		{
			get { return participantCryticalPlanningChanges; }
			set { participantCryticalPlanningChanges = value; }
		}

		/// <summary>
		/// Hash over all eleven participant filter options, in a fixed order. A new property must
		/// be added here too, or its edits will go unnoticed by IsChanged.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// An unset option contributes 2, so null, false (0) and true (1) all give different
			// results.
			hash = hash * 37 + (ParticipantDeleted.HasValue ? ParticipantDeleted.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantWithDeletedExams.HasValue ? ParticipantWithDeletedExams.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantWithoutExams.HasValue ? ParticipantWithoutExams.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantPersonalDataChanged.HasValue ? ParticipantPersonalDataChanged.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantCryticalFormat.HasValue ? ParticipantCryticalFormat.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantNew.HasValue ? ParticipantNew.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantChanged.HasValue ? ParticipantChanged.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantObsolete.HasValue ? ParticipantObsolete.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantCodeChanged.HasValue ? ParticipantCodeChanged.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantCodeNonUnique.HasValue ? ParticipantCodeNonUnique.GetHashCode() : 2);
			hash = hash * 37 + (ParticipantCryticalPlanningChanges.HasValue ? ParticipantCryticalPlanningChanges.GetHashCode() : 2);
			return hash;
		}
	}
	/// <summary>
	/// A set of filter options for loading staffing plan data.
	/// </summary>
	[Serializable]
	public class ImportPlanningTemplate : IPlanningChecks
	{
		/// <summary>
		/// Фильтр при загрузке данных планирования - УДАЛЕННЫЕ ППЭ/ОУ
		/// </summary>
		private Nullable<bool> deletedPeos;

		/// Фильтр при загрузке данных планирования - УДАЛЕННЫЕ ППЭ/ОУ
		public Nullable<bool> DeletedPEOS
		{
			get { return deletedPeos; }
			set { deletedPeos = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - УДАЛЕННЫЙ СОСТАВ РАБОТНИКОВ В ППЭ/ОУ
		/// </summary>
		private Nullable<bool> deletedSwoe;

		/// Фильтр при загрузке данных планирования - УДАЛЕННЫЙ СОСТАВ РАБОТНИКОВ В ППЭ/ОУ
		public Nullable<bool> DeletedSWOE
		{
			get { return deletedSwoe; }
			set { deletedSwoe = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - УДАЛЕННОЕ ШТАТНОЕ ПЛАНИРОВАНИЕ
		/// </summary>
		private Nullable<bool> deletedSea;

		/// Фильтр при загрузке данных планирования - УДАЛЕННОЕ ШТАТНОЕ ПЛАНИРОВАНИЕ
		public Nullable<bool> DeletedSEA
		{
			get { return deletedSea; }
			set { deletedSea = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - УДАЛЕННОЕ ШТАТНОЕ ПЛАНИРОВАНИЕ
		/// </summary>
		private Nullable<bool> deletedEe;

		/// Фильтр при загрузке данных планирования - УДАЛЕННОЕ ШТАТНОЕ ПЛАНИРОВАНИЕ
		public Nullable<bool> DeletedEE
		{
			get { return deletedEe; }
			set { deletedEe = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - Новое планирование
		/// </summary>
		private Nullable<bool> planningNew;

		/// Фильтр при загрузке данных планирования - Новое планирование
		public Nullable<bool> PlanningNew
		{
			get { return planningNew; }
			set { planningNew = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - Изменения в ППЭ/ОУ
		/// </summary>
		private Nullable<bool> changedPeos;

		/// Фильтр при загрузке данных планирования - Изменения в ППЭ/ОУ
		public Nullable<bool> ChangedPEOS
		{
			get { return changedPeos; }
			set { changedPeos = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных планирования - Изменения в составе
		/// </summary>
		private Nullable<bool> changedSwoe;

		/// Фильтр при загрузке данных планирования - Изменения в составе
		public Nullable<bool> ChangedSWOE
		{
			get { return changedSwoe; }
			set { changedSwoe = value; }
		}

		/// <summary>
		/// Hash over the seven planning filter options. Any property added to this class must be
		/// folded in here as well.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// An unset option contributes 2, which keeps null apart from false (0) and true (1).
			hash = hash * 37 + (DeletedPEOS.HasValue ? DeletedPEOS.GetHashCode() : 2);
			hash = hash * 37 + (DeletedSWOE.HasValue ? DeletedSWOE.GetHashCode() : 2);
			hash = hash * 37 + (DeletedSEA.HasValue ? DeletedSEA.GetHashCode() : 2);
			hash = hash * 37 + (DeletedEE.HasValue ? DeletedEE.GetHashCode() : 2);
			hash = hash * 37 + (PlanningNew.HasValue ? PlanningNew.GetHashCode() : 2);
			hash = hash * 37 + (ChangedPEOS.HasValue ? ChangedPEOS.GetHashCode() : 2);
			hash = hash * 37 + (ChangedSWOE.HasValue ? ChangedSWOE.GetHashCode() : 2);
			return hash;
		}
	}
	/// <summary>
	/// A set of filter options for loading exam station data.
	/// </summary>
	[Serializable]
	public class ImportStationsTemplate : IStationsChecks
	{
		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - УДАЛЕННЫЕ ППЭ
		///  </summary>
		private Nullable<bool> ppeDeleted;

		/// Фильтр при загрузке данных об ППЭ - УДАЛЕННЫЕ ППЭ
		public Nullable<bool> PPEDeleted
		{
			get { return ppeDeleted; }
			set { ppeDeleted = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - ППЭ с проблемами в аудиториях 
		/// (Возможны проблемы с аудиториями выбранных ППЭ.
		/// Реальные проблемы будут отображены на последнем шаге мастера.)
		///  </summary>
		private Nullable<bool> ppeWithIncorrectedAuditoriums;

		/// Фильтр при загрузке данных об ППЭ - ППЭ с проблемами в аудиториях
		public Nullable<bool> PPEWithIncorrectedAuditoriums
		{
			get { return ppeWithIncorrectedAuditoriums; }
			set { ppeWithIncorrectedAuditoriums = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - ППЭ без аудиторий
		///  </summary>
		private Nullable<bool> ppeWithoutAuditoriums;

		/// Фильтр при загрузке данных об ППЭ - ППЭ без аудиторий
		public Nullable<bool> PPEWithoutAuditoriums
		{
			get { return ppeWithoutAuditoriums; }
			set { ppeWithoutAuditoriums = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - Критические ошибки формата данных
		///  </summary>
		private Nullable<bool> stationCryticalFormat;

		/// Фильтр при загрузке данных об ППЭ - Критические ошибки формата данных
		public Nullable<bool> StationCryticalFormat
		{
			get { return stationCryticalFormat; }
			set { stationCryticalFormat = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - Устаревшие ППЭ
		///  </summary>
		private Nullable<bool> stationObsolete;

		/// Фильтр при загрузке данных об ППЭ - Устаревшие ППЭ
		public Nullable<bool> StationObsolete
		{
			get { return stationObsolete; }
			set { stationObsolete = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - Новые ППЭ
		///  </summary>
		private Nullable<bool> stationNew;

		/// Фильтр при загрузке данных об ППЭ - Новые ППЭ
		public Nullable<bool> StationNew
		{
			get { return stationNew; }
			set { stationNew = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - ППЭ с изменениями
		///  </summary>
		private Nullable<bool> ppeChanged;

		/// Фильтр при загрузке данных об ППЭ - ППЭ с изменениями
		public Nullable<bool> PPEChanged
		{
			get { return ppeChanged; }
			set { ppeChanged = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - Успешный поиск ППЭ по второму коду
		///  </summary>
		private Nullable<bool> stationCodeChanged;

		/// Фильтр при загрузке данных об ППЭ - Успешный поиск ППЭ по второму коду
		public Nullable<bool> StationCodeChanged
		{
			get { return stationCodeChanged; }
			set { stationCodeChanged = value; }
		}

		///  <summary>
		///              Фильтр при загрузке данных об ППЭ
		///          
		///             - ППЭ с удаленными аудиториями
		///  </summary>
		private Nullable<bool> ppeWithDeletedAuditoriums;

		/// Фильтр при загрузке данных об ППЭ - ППЭ с удаленными аудиториями
		public Nullable<bool> PPEWithDeletedAuditoriums
		{
			get { return ppeWithDeletedAuditoriums; }
			set { ppeWithDeletedAuditoriums = value; }
		}

		/// <summary>
		/// Фильтр при загрузке данных об ППЭ - Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на выбранные ППЭ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования.
		/// </summary>
		private Nullable<bool> ppeCryticalPlanningChanges;

		/// Фильтр при загрузке данных об ППЭ - Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на выбранные ППЭ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования.
		public Nullable<bool> PPECryticalPlanningChanges
		{
			get { return ppeCryticalPlanningChanges; }
			set { ppeCryticalPlanningChanges = value; }
		}

		/// <summary>
		/// Hash over the ten station filter options, in a fixed order. Any property added to this
		/// class must be folded in here as well.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// An unset option contributes 2, which keeps null apart from false (0) and true (1).
			hash = hash * 37 + (PPEDeleted.HasValue ? PPEDeleted.GetHashCode() : 2);
			hash = hash * 37 + (PPEWithIncorrectedAuditoriums.HasValue ? PPEWithIncorrectedAuditoriums.GetHashCode() : 2);
			hash = hash * 37 + (PPEWithoutAuditoriums.HasValue ? PPEWithoutAuditoriums.GetHashCode() : 2);
			hash = hash * 37 + (StationCryticalFormat.HasValue ? StationCryticalFormat.GetHashCode() : 2);
			hash = hash * 37 + (StationObsolete.HasValue ? StationObsolete.GetHashCode() : 2);
			hash = hash * 37 + (StationNew.HasValue ? StationNew.GetHashCode() : 2);
			hash = hash * 37 + (PPEChanged.HasValue ? PPEChanged.GetHashCode() : 2);
			hash = hash * 37 + (StationCodeChanged.HasValue ? StationCodeChanged.GetHashCode() : 2);
			hash = hash * 37 + (PPEWithDeletedAuditoriums.HasValue ? PPEWithDeletedAuditoriums.GetHashCode() : 2);
			hash = hash * 37 + (PPECryticalPlanningChanges.HasValue ? PPECryticalPlanningChanges.GetHashCode() : 2);
			return hash;
		}
	}
	/// <summary>
	/// A set of filter options for loading station staff data.
	/// </summary>
	[Serializable]
	public class ImportStationWorkersTemplate : IStationWorkersChecks
	{
		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///          
		///             - УДАЛЕННЫЕ РАБОТНИКИ
		/// </summary>
		private Nullable<bool> workerDeleted;

		/// Фильтр при загрузке данных о работниках станций - УДАЛЕННЫЕ РАБОТНИКИ
		public Nullable<bool> WorkerDeleted
		{
			get { return workerDeleted; }
			set { workerDeleted = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Работники без специализации
		/// </summary>
		private Nullable<bool> workerWithoutSpec;

		/// Фильтр при загрузке данных о работниках станций - Работники без специализации
		public Nullable<bool> WorkerWithoutSpec
		{
			get { return workerWithoutSpec; }
			set { workerWithoutSpec = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - У работников изменились персональные данные
		/// </summary>
		private Nullable<bool> workerWithChangedPersData;

		/// У работников изменились персональные данные
		public Nullable<bool> WorkerWithChangedPersData
		{
			get { return workerWithChangedPersData; }
			set { workerWithChangedPersData = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Критические ошибки формата данных
		/// </summary>
		private Nullable<bool> stationWorkerCryticalFormat;

		/// Критические ошибки формата данных
		public Nullable<bool> StationWorkerCryticalFormat
		{
			get { return stationWorkerCryticalFormat; }
			set { stationWorkerCryticalFormat = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Новые работники станций
		/// </summary>
		private Nullable<bool> stationWorkerNew;

		/// Новые работники станций
		public Nullable<bool> StationWorkerNew
		{
			get { return stationWorkerNew; }
			set { stationWorkerNew = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Работники станций с изменениями
		/// </summary>
		private Nullable<bool> workerChanged;

		/// Работники станций с изменениями
		public Nullable<bool> WorkerChanged
		{
			get { return workerChanged; }
			set { workerChanged = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Устаревшие работники
		/// </summary>
		private Nullable<bool> stationWorkerObsolete;

		/// Устаревшие работники
		public Nullable<bool> StationWorkerObsolete
		{
			get { return stationWorkerObsolete; }
			set { stationWorkerObsolete = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Успешный поиск работника по второму коду
		/// </summary>
		private Nullable<bool> workerCodeChanged;

		/// Успешный поиск работника по второму коду
		public Nullable<bool> WorkerCodeChanged
		{
			get { return workerCodeChanged; }
			set { workerCodeChanged = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Код работника не уникален
		/// </summary>
		private Nullable<bool> workerCodeNonUnique;

		/// Код работника не уникален
		public Nullable<bool> WorkerCodeNonUnique
		{
			get { return workerCodeNonUnique; }
			set { workerCodeNonUnique = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///             - Найдены участники, запланированные в удаленных PPE
		/// </summary>
		private Nullable<bool> deletedWorkerPlannedInPpe;

		/// Найдены участники, запланированные в удаленных PPE
		public Nullable<bool> DeletedWorkerPlannedInPPE
		{
			get { return deletedWorkerPlannedInPpe; }
			set { deletedWorkerPlannedInPpe = value; }
		}

		///  <summary>
		/// Фильтр при загрузке данных о работниках станций
		///            - Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на загружаемые ОУ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования
		/// </summary>
		private Nullable<bool> workerCryticalPlanningChanges;

		/// Некоторые участники уже запланированы в штатных ППЭ. Однако эти ППЭ не запланированы на загружаемые ОУ. Следовательно, необходимо вручную исправить проблемные места заполнения таблицы штатного планирования
		public Nullable<bool> WorkerCryticalPlanningChanges
		{
			get { return workerCryticalPlanningChanges; }
			set { workerCryticalPlanningChanges = value; }
		}

		/// <summary>
		/// Hash over the eleven station worker filter options. Any property added to this class
		/// must be folded in here as well.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// An unset option contributes 2, which keeps null apart from false (0) and true (1).
			hash = hash * 37 + (WorkerDeleted.HasValue ? WorkerDeleted.GetHashCode() : 2);
			hash = hash * 37 + (WorkerWithoutSpec.HasValue ? WorkerWithoutSpec.GetHashCode() : 2);
			hash = hash * 37 + (WorkerWithChangedPersData.HasValue ? WorkerWithChangedPersData.GetHashCode() : 2);
			hash = hash * 37 + (StationWorkerCryticalFormat.HasValue ? StationWorkerCryticalFormat.GetHashCode() : 2);
			hash = hash * 37 + (StationWorkerNew.HasValue ? StationWorkerNew.GetHashCode() : 2);
			hash = hash * 37 + (WorkerChanged.HasValue ? WorkerChanged.GetHashCode() : 2);
			hash = hash * 37 + (StationWorkerObsolete.HasValue ? StationWorkerObsolete.GetHashCode() : 2);
			hash = hash * 37 + (WorkerCodeChanged.HasValue ? WorkerCodeChanged.GetHashCode() : 2);
			hash = hash * 37 + (WorkerCodeNonUnique.HasValue ? WorkerCodeNonUnique.GetHashCode() : 2);
			hash = hash * 37 + (DeletedWorkerPlannedInPPE.HasValue ? DeletedWorkerPlannedInPPE.GetHashCode() : 2);
			hash = hash * 37 + (WorkerCryticalPlanningChanges.HasValue ? WorkerCryticalPlanningChanges.GetHashCode() : 2);
			return hash;
		}
	}
	/// <summary>
	/// Shared identity for saved templates. The identifier, code and name are serialized, while the
	/// state and hash members below are kept out of XML.
	/// </summary>
	[Serializable]
	public abstract class ImportTemplateBase
	{
		private Guid id;

		///  <summary>
		///             Идентификатор шаблона
		///  </summary>
		public Guid Id
		{
			get { return id; }
			set { id = value; }
		}

		private string code;

		///  <summary>
		///             Код шаблона
		///  </summary>
		public string Code
		{
			get { return code; }
			set { code = value; }
		}

		private string name;

		///  <summary>
		///             Название шаблона
		///  </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Новый или существующий шаблон?
		/// </summary>
		[XmlIgnore]
		public bool IsNew
		{
			// An empty identifier marks a template that has not yet been saved to the database.
			get { return Id == Guid.Empty; }
		}

		/// <summary>
		/// Хэш-код при загрузке шаблона
		/// </summary>
		[XmlIgnore]
		public int BaseHashCode { get; set; }

		/// <summary>
		/// Были ли изменения в шаблоне?
		/// </summary>
		[XmlIgnore]
		public abstract bool IsChanged { get; }

		/// <summary>
		/// Persists the template. Implementations are expected to set the identifier and reset the
		/// baseline hash afterwards.
		/// </summary>
		public abstract void Save();
	}

	/// <summary>
	/// The full import template: a code, a name, and one filter set for each kind of data loaded.
	/// </summary>
	[Serializable]
	public class ImportTemplate : ImportTemplateBase, ICloneable
	{
		/// <summary>
		/// Every nested template is created here, so GetHashCode can call them without null checks.
		/// Assigning null to one of them later makes hashing throw.
		/// </summary>
		public ImportTemplate()
		{
			OyTemplate = new ImportOyTemplate();
			ParticipantsTemplate = new ImportParticipantsTemplate();
			StationsTemplate = new ImportStationsTemplate();
			StationWorkersTemplate = new ImportStationWorkersTemplate();
			ExpertsTemplate = new ImportExpertsTemplate();
			PlanningTemplate = new ImportPlanningTemplate();
		}

		/// <summary>
		/// Шаблон для ОУ
		/// </summary>
		private ImportOyTemplate oyTemplate;

		public ImportOyTemplate OyTemplate
		{
			get { return oyTemplate; }
			set { oyTemplate = value; }
		}

		/// <summary>
		/// Шаблон для участников ГИА
		/// </summary>
		private ImportParticipantsTemplate participantsTemplate;

		public ImportParticipantsTemplate ParticipantsTemplate
		{
			get { return participantsTemplate; }
			set { participantsTemplate = value; }
		}

		/// <summary>
		/// Шаблон для ППЭ
		/// </summary>
		private ImportStationsTemplate stationsTemplate;

		public ImportStationsTemplate StationsTemplate
		{
			get { return stationsTemplate; }
			set { stationsTemplate = value; }
		}

		/// <summary>
		/// Шаблон для работников ППЭ
		/// </summary>
		private ImportStationWorkersTemplate stationWorkersTemplate;

		public ImportStationWorkersTemplate StationWorkersTemplate
		{
			get { return stationWorkersTemplate; }
			set { stationWorkersTemplate = value; }
		}

		/// <summary>
		/// Шаблон для экспертов
		/// </summary>
		private ImportExpertsTemplate expertsTemplate;

		public ImportExpertsTemplate ExpertsTemplate
		{
			get { return expertsTemplate; }
			set { expertsTemplate = value; }
		}

		/// <summary>
		/// Шаблон для штатного планирования
		/// </summary>
		private ImportPlanningTemplate planningTemplate;

		public ImportPlanningTemplate PlanningTemplate
		{
			get { return planningTemplate; }
			set { planningTemplate = value; }
		}

		/// <summary>
		/// Были ли изменения в шаблоне?
		/// </summary>
		public override bool IsChanged
		{
			get
			{
				// A template without an identifier has never been saved, so it is never reported
				// as changed, whatever the user has edited.
				if (IsNew)
					return false;

				// A saved or loaded template counts as changed when its current hash differs from
				// the hash taken at load or save time. Equal hashes can still hide a change if two
				// different option sets collide, so this is a cheap check, not an exact
				// comparison.
				return BaseHashCode != GetHashCode();
			}
		}

		/// <summary>
		/// Combines the code, the name and the hashes of all six nested templates. The nested
		/// templates must not be null here, since each one is called directly. Id is not included,
		/// so assigning an identifier on save leaves the hash unchanged.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 17;
			// A null code and an empty code both contribute 0, so changing one into the other is
			// not seen as a change.
			hash = hash*37 + (!string.IsNullOrEmpty(Code) ? Code.GetHashCode() : 0);
			hash = hash*37 + (!string.IsNullOrEmpty(Name) ? Name.GetHashCode() : 0);
			hash = hash*37 + OyTemplate.GetHashCode();
			hash = hash*37 + ParticipantsTemplate.GetHashCode();
			hash = hash*37 + StationsTemplate.GetHashCode();
			hash = hash*37 + StationWorkersTemplate.GetHashCode();
			hash = hash*37 + ExpertsTemplate.GetHashCode();
			hash = hash*37 + PlanningTemplate.GetHashCode();
			return hash;
		}

		#region ICloneable Members

		public object Clone()
		{
			// MemberwiseClone is shallow: the clone shares the six nested templates with this
			// instance, so a filter edited on the clone changes the original too. Both instances
			// then compute the same hash, and neither one notices that edit as a change.
			return MemberwiseClone();
		}

		#endregion

		/// <summary>
		/// Сохранить шаблон в БД.
		/// </summary>
		public override void Save()
		{
			//Модификация: при сохранении проставить хэш-код обратно.
			Id = new RbdImportTemplates().Save(this);
			// The hash is retaken after the database save so that IsChanged reports false until
			// the next edit. Without this step a freshly saved template would still compare
			// against the hash from before the edits.
			ReloadBaseHashCode();
		}

		/// <summary>
		/// Перезагрузить хэш-код (исключить лишние выборы - загружаемый/сохраняемый шаблон)
		/// </summary>
		public void ReloadBaseHashCode()
		{
			BaseHashCode = GetHashCode();
		}

		/// <summary>
		/// Заполнить текущий шаблон из переданного
		/// </summary>
		/// <param name="template"></param>
		public void PopulateTemplate(ImportTemplate template)
		{
			// A null source leaves this template and its baseline hash untouched.
			if (template == null)
				return;

			Id = template.Id;
			Code = template.Code;
			Name = template.Name;
			// The nested templates are shared with the source template, not copied. Editing a
			// filter here also edits it in the source, and the reverse.
			OyTemplate = template.OyTemplate;
			ParticipantsTemplate = template.ParticipantsTemplate;
			StationsTemplate = template.StationsTemplate;
			StationWorkersTemplate = template.StationWorkersTemplate;
			ExpertsTemplate = template.ExpertsTemplate;
			PlanningTemplate = template.PlanningTemplate;

			// The baseline hash is taken after every part has been copied, so the populated
			// template starts out unchanged. Moving this call above the assignments would make it
			// report a change at once.
			ReloadBaseHashCode();
		}

		#region IoC

		/// <summary>
		/// Менеджер, отвечающий за источники данных на каждом шаге мастера
		/// </summary>
		public static WizardDataSourceManager DataSourceManager
		{
			// The manager is resolved from the container on every access, not cached.
			get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); }
		}

		#endregion
	}
}
