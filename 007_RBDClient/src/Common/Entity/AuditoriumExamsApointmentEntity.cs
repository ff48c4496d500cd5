using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Common.Entity
{
	/// <summary>
	/// Аудитории для распределения по пунктам проведения экзаменов
	/// </summary>
	public class AuditoriumExamsApointmentEntity : ChooseBaseEntity, IEquatable<AuditoriumExamsApointmentEntity>
	{
		private int totalExecuteVerbalVolume;

		/// <summary>
		/// The list starts empty, so on a new object the summing properties return 0 and
		/// SubjectCodeName returns an empty string. Assigning null through AuditoriumItems makes
		/// them throw.
		/// </summary>
		public AuditoriumExamsApointmentEntity()
		{
			AuditoriumItems = new List<AuditoriumExamsItem>();
		}

		#region Поля

		private Guid stationID;
		private int stationCode;
		private long volume;
		private string stationName;
		private List<AuditoriumExamsItem> auditoriumItems;
		private int appliedAuditoriumsPlacesCount;
		private int appliedAuditoriumsCount; //количество аудиторий на ПП
		private int reservedPlaceCount;
		private int usedExecuteVerbalVolume;
		private int usedWrittenVolume;
		private int totalPrepareVerbalVolume;
		private int usedPrepareVerbalVolume;
		private int totalWrittenVolume;
		private int executeVerbalVolume;
		private int prepareVerbalVolume;
		private int writtenVolume;
		private int executeVerbalAuditoriumCount;
		private int prepareVerbalAuditoriumCount;
		private int writtenAuditoriumCount;
		private int appPrepareVerbalVolume;
		private int appExecuteVerbalVolume;
		private int appWrittenVolume;
		private int stationLocked;
		private Guid tmpStationsExamsID;
		private int tmpExamGlobalID;
		private int tmpAppliedParticipantsCount;
		private int tmpAppliedParticipantsTotal;
		private int tmpAppliedAuditoriumsPCnt;
		private int tmpAppliedAuditoriumsCount;
		private int tmpParticipantsLimitCount;

		#endregion

		#region Свойства

		/// <summary>
		/// ID пункта проведения экзаменов
		/// </summary>
		public Guid StationID { get { return stationID; } set { stationID = value; } }

		/// <summary>
		/// Код пункта проведения экзаменов
		/// </summary>
		public int StationCode { get { return stationCode; } set { stationCode = value; } }

		/// <summary>
		/// Объём ПП/Общее кол-во рабочих мест в ПП
		/// </summary>
		public long Volume { get { return volume; } set { volume = value; } }

		/// <summary>
		/// Адрес ПП
		/// </summary>
		public string StationName { get { return stationName; } set { stationName = value; } }

		/// <summary>
		/// Аудитории
		/// </summary>
		public List<AuditoriumExamsItem> AuditoriumItems { get { return auditoriumItems; } set { auditoriumItems = value; } }

		/// <summary>
		/// Явка по предметам
		/// </summary>
		public string SubjectCodeName
		{
			get
			{
				// With no items, an empty string is returned instead of a formatted result with an
				// empty subject list.
				if (AuditoriumItems.Count == 0)
					return string.Empty;
				string subj = "";
				// Names are joined in SubjectCode order with ';' and the trailing separator is
				// trimmed. The item count with a colon is prefixed only when there are two or more
				// items, so names A and B give "2: A;B".
				AuditoriumItems.OrderBy(x => x.SubjectCode).ForEach(x => subj += x.SubjectCodeName + ";");
				return string.Format("{0} {1}", AuditoriumItems.Count > 1 ? AuditoriumItems.Count + ":" : "", subj.TrimEnd(';'));
			}
		}

		/// <summary>
		/// Всего распределенных участников
		/// </summary>
		public int AppliedParticipantsCount { get { return AuditoriumItems.Sum(x => x.AppliedParticipantsCount); } }

		/// <summary>
		/// Всего заявленных участников по площадке
		/// </summary>
		public int AppliedParticipantsTotalCount { get { return AuditoriumItems.Sum(x => x.AppliedParticipantsTotalCount); } }

		/// <summary>
		/// Всего заявленных участников, исключая ограничения
		/// </summary>
		public int AppliedParticipantsLimitCount { get { return AuditoriumItems.Sum(x => x.AppliedParticipantsLimitCount); } }

		/// <summary>
		/// Количество рабочих мест в аудиториях ПП
		/// </summary>
		public int AppliedAuditoriumsPlacesCount { get { return appliedAuditoriumsPlacesCount; } set { appliedAuditoriumsPlacesCount = value; } }

		/// <summary>
		/// Кол-во аудиторий ПП
		/// </summary>
		public int AppliedAuditoriumsCount { get { return appliedAuditoriumsCount; } set { appliedAuditoriumsCount = value; } }

		/// <summary>
		/// Зарезервированно мест
		/// </summary>
		public int ReservedPlaceCount { get { return reservedPlaceCount; } set { reservedPlaceCount = value; } }

		/// <summary>
		/// Требуется мест
		/// </summary>
		public int PlacesNeeded { get { return Math.Max(0, AppliedParticipantsCount - ReservedPlaceCount); } }

		/// <summary>
		/// Избыточно мест
		/// </summary>
		public int PlacesTooMatch { get { return Math.Max(0, ReservedPlaceCount - AppliedParticipantsCount); } }

		/// <summary>
		///  УУУ - Использовано экзам. (вербал)
		/// </summary>
		public int TotalExecuteVerbalVolume { get { return totalExecuteVerbalVolume; } set { totalExecuteVerbalVolume = value; } }



		/// <summary>
		///  УУУ - Использовано экзам. (вербал)
		/// </summary>
		public int UsedExecuteVerbalVolume { get { return usedExecuteVerbalVolume; } set { usedExecuteVerbalVolume = value; } }

		/// <summary>
		/// УУУ - Использовано экзам. (письм.)
		/// </summary>
		public int UsedWrittenVolume { get { return usedWrittenVolume; } set { usedWrittenVolume = value; } }

		/// <summary>
		///  УУУ - Подгот.
		/// </summary>
		public int TotalPrepareVerbalVolume { get { return totalPrepareVerbalVolume; } set { totalPrepareVerbalVolume = value; } }

		/// <summary>
		///  УУУ - Подгот.
		/// </summary>
		public int UsedPrepareVerbalVolume { get { return usedPrepareVerbalVolume; } set { usedPrepareVerbalVolume = value; } }

		/// <summary>
		///  УУУ - Экзаменационные работы (письменно)
		/// </summary>
		public int TotalWrittenVolume { get { return totalWrittenVolume; } set { totalWrittenVolume = value; } }

		/// <summary>
		/// Использовано участников на письменные предметы (Экз)
		/// </summary>
		public int ExecuteVerbalVolume
		{
			get { return executeVerbalVolume; }
			set { executeVerbalVolume = value; }
		}

		/// <summary>
		/// Использовано участников на письменные предметы (Подг)
		/// </summary>
		public int PrepareVerbalVolume 
		{
			get {return prepareVerbalVolume;}
			set { prepareVerbalVolume = value; } 
		}

		/// <summary>
		///  Использовано участников на письменные предметы (Письм)
		/// </summary>
		public int WrittenVolume
		{
			get { return writtenVolume; }
			set { writtenVolume = value; }
		}

		/// <summary>
		/// Кол-во аудиторий для словесников (Экз/Подг)
		/// </summary>
		public string VerbalVolume { get { return string.Format("{0} / {1}", ExecuteVerbalVolume, PrepareVerbalVolume); } }

		/// <summary>
		/// стандартные предметы
		/// </summary>
		public string StandardVerbalVolume { get { return string.Format("{0} / {1} / {2}", WrittenVolume, PrepareVerbalVolume, ExecuteVerbalVolume); } }

		/// <summary>
		/// Использовано для словесников (Экз)
		/// </summary>
		public int ExecuteVerbalAuditoriumCount
		{
			get { return executeVerbalAuditoriumCount; }
			set { executeVerbalAuditoriumCount = value; }
		}

		/// <summary>
		/// Использовано для словесников (Подг)
		/// </summary>
		public int PrepareVerbalAuditoriumCount
		{
			get { return prepareVerbalAuditoriumCount; }
			set { prepareVerbalAuditoriumCount = value; }
		}

		/// <summary>
		/// Использовано для словесников (Мат, иностранные, (Устн.))
		/// </summary>
		public int WrittenAuditoriumCount
		{
			get { return writtenAuditoriumCount; }
			set { writtenAuditoriumCount = value; }
		}

		/// <summary>
		/// Использовано для словесников (Экз/Подг) (Устн.)
		/// </summary>
		public string VerbalAuditoriumCount { get { return string.Format("{0} / {1}", ExecuteVerbalAuditoriumCount, PrepareVerbalAuditoriumCount); } }

		/// <summary>
		/// Использовано для словесников (Экз/Подг/Письм) (Устн.)
		/// </summary>
		public string StandardVerbalAuditoriumCount { get { return string.Format("{0} / {1} / {2}", WrittenAuditoriumCount, PrepareVerbalAuditoriumCount, ExecuteVerbalAuditoriumCount); } }

		/// <summary>
		/// Кол-во аудиторий на Подг. для Заявленных
		/// </summary>
		public int AppPrepareVerbalVolume { get { return appPrepareVerbalVolume; } set { appPrepareVerbalVolume = value; } }

		/// <summary>
		/// Кол-во аудиторий на Экз. для Заявленных
		/// </summary>
		public int AppExecuteVerbalVolume { get { return appExecuteVerbalVolume; } set { appExecuteVerbalVolume = value; } }

		/// <summary>
		/// Кол-во аудиторий для Письм. Заявленных
		/// </summary>
		public int AppWrittenVolume { get { return appWrittenVolume; } set { appWrittenVolume = value; } }

		/// <summary>
		/// Кол-во аудиторий для заявленных (Экз/Подг) (Устн.)
		/// </summary>
		public string AppVerbalVolume { get { return string.Format("{0} / {1}", AppExecuteVerbalVolume, AppPrepareVerbalVolume); } }

		/// <summary>
		/// и письм
		/// </summary>
		public string AppStandardVerbalVolume { get { return string.Format("{0} / {1} / {2}", AppWrittenVolume, AppPrepareVerbalVolume, AppExecuteVerbalVolume); } }

		/// <summary>
		/// УУУ - Потребность в словесников (Экз/Подг)
		/// </summary>
		public string VerbalPlaceNeed { get { return string.Format("{0} / {1}", ExecuteVerbalPlaceNeed, PrepareVerbalPlaceNeed); } }

		/// <summary>
		/// стандарт предметы (Экз/Подг/Письм)
		/// </summary>
		public string StandardVerbalPlaceNeed { get { return string.Format("{0} / {1} / {2}", Math.Max(WrittenPlaceNeed - AppliedParticipantsLimitCount, 0), Math.Max(PrepareVerbalPlaceNeed - AppliedParticipantsLimitCount, 0), StandardExecuteVerbalPlaceNeed); } }

		/// <summary>
		/// Требуется мест на Экз. Устный (для всей ПП) = Учебные ауд. (Устн.) 
		/// </summary>
		public int ExecuteVerbalPlaceNeed
		{
			get
			{
				// For each item, the applied count first goes through
				// PreparationAuditoryVolumePolicy.RoundToBiggerNumber and is then reduced by the
				// places already used for the oral answer. A negative difference counts as 0
				// before the items are summed.
				var tmp = AuditoriumItems.Sum(x => Math.Max(PreparationAuditoryVolumePolicy.RoundToBiggerNumber(x.AppliedParticipantsCount) - x.UsedExecuteVerbalVolume, 0));
				return tmp < 0 ? 0 : tmp;
			}
		}

		public int StandardExecuteVerbalPlaceNeed
		{
			get
			{
				// Unlike ExecuteVerbalPlaceNeed, the applied count is used without rounding. The
				// shortfall is floored at 0 per item, so one auditorium's surplus never offsets
				// another's shortage. For example, items (applied 10, used 12) and (applied 5,
				// used 3) give 0 + 2 = 2.
				var tmp = AuditoriumItems.Sum(x => Math.Max(x.AppliedParticipantsCount - x.UsedExecuteVerbalVolume, 0));
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		/// Требуется мест на Подг. Устный (для всей ПП) = Учебная ауд. (Устн.) 
		/// </summary>
		public int PrepareVerbalPlaceNeed
		{
			get
			{
				// Same per-item shortfall floored at 0 as StandardExecuteVerbalPlaceNeed, measured
				// against the places used for preparation.
				var tmp = AuditoriumItems.Sum(x => Math.Max(x.AppliedParticipantsCount - x.UsedPrepareVerbalVolume, 0));
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		/// Требуется мест на Письм. Устный (для всей ПП) = Раб мест ауд. письм Экз (Письм) 
		/// </summary>
		public int WrittenPlaceNeed
		{
			get
			{
				// Same per-item shortfall floored at 0, measured against the places used for the
				// written part.
				var tmp = AuditoriumItems.Sum(x => Math.Max(x.AppliedParticipantsCount - x.UsedWrittenVolume, 0));
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		/// Избыток мест на Экз. Устный (для всей ПП) = Заявленные аудитории(Устн.) (Экз)
		/// </summary>
		public string VerbalPlaceExcess { get { return string.Format("{0} / {1}", ExecuteVerbalPlaceExcess, PrepareVerbalPlaceExcess); } }

		/// <summary>
		/// стандарт предметы (Экз/Подг/Письм)
		/// </summary>
		public string StandardVerbalPlaceExcess { get { return string.Format("{0} / {1} / {2}", WrittenPlaceExcess, PrepareVerbalPlaceExcess, ExecuteVerbalPlaceExcess); } }

		/// <summary>
		/// Избыток мест на Экз. Устный (для всей ПП) = Учебная ауд. (Устн.)
		/// </summary>
		private int ExecuteVerbalPlaceExcess
		{
			get
			{
				// The excess is station-wide rather than per item: the declared volume minus all
				// applied participants, floored at 0. For example, 30 declared and 25 applied give
				// 5, while 20 declared and 25 applied give 0.
				var tmp = AppExecuteVerbalVolume - AppliedParticipantsCount;
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		///  Избыток мест на Подг. Устный (для всей ПП) = Заявленные аудитории(Устн.) (Подг)
		/// </summary>
		private int PrepareVerbalPlaceExcess
		{
			get
			{
				// Same station-wide difference floored at 0 as the oral-answer excess, using the
				// declared preparation volume.
				var tmp = AppPrepareVerbalVolume - AppliedParticipantsCount;
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		/// Избыток мест на Письм. Устный (для всей ПП) = Заявленные ауд письм Экз (Письм) 
		/// </summary>
		private int WrittenPlaceExcess
		{
			get
			{
				// Same station-wide difference floored at 0, using the declared written volume.
				var tmp = AppWrittenVolume - AppliedParticipantsCount;
				return tmp < 0 ? 0 : tmp;
			}
		}

		/// <summary>
		/// Пункт блокирован
		/// </summary>
		public int StationLocked
		{
			get{return stationLocked;}
			set
			{
				stationLocked = value;
			}
		}

		/// <summary>
		/// Any positive StationLocked value counts as locked; 0 and negative values do not.
		/// </summary>
		public bool IsStationLocked { get { return StationLocked > 0; } }
		#endregion

		#region Проектированные поля

		/// <summary>
		/// tmp_ID Назначения пункта проведения экзамена
		/// </summary>
		public Guid tmp_StationsExamsID { get { return tmpStationsExamsID; } set { tmpStationsExamsID = value; } }

		/// <summary>
		/// tmp_Код ПРИЯВЛЕННОГО экзамена (для определения кол-ва аудиторий)
		/// </summary>
		public int tmp_ExamGlobalID { get { return tmpExamGlobalID; } set { tmpExamGlobalID = value; } }

		/// <summary>
		/// tmp_Кол-во заявленных (Сумма заявленных для всех экзаменов ПП)
		/// </summary>
		public int tmp_AppliedParticipantsCount { get { return tmpAppliedParticipantsCount; } set { tmpAppliedParticipantsCount = value; } }

		/// <summary>
		/// tmp_AppliedParticipantsTotal
		/// </summary>
		public int tmp_AppliedParticipantsTotal
		{
			get { return tmpAppliedParticipantsTotal; }
			set { tmpAppliedParticipantsTotal = value; }
		}

		/// <summary>
		/// tmp_Кол-во рабочих мест для аудиторий ПРИЯВЛЕННОГО экзамена
		/// </summary>
		public int tmp_AppliedAuditoriumsPCnt { get { return tmpAppliedAuditoriumsPCnt; } set { tmpAppliedAuditoriumsPCnt = value; } }

		/// <summary>
		/// tmp_AppliedAuditoriumsCount Кол-во аудиторий ПРИЯВЛЕННОГО экзамена
		/// </summary>
		public int tmp_AppliedAuditoriumsCount { get { return tmpAppliedAuditoriumsCount; } set { tmpAppliedAuditoriumsCount = value; } }

		/// <summary>
		/// tmp_ParticipantsLimitCount
		/// </summary>
		public int tmp_ParticipantsLimitCount { get { return tmpParticipantsLimitCount; } set { tmpParticipantsLimitCount = value; } }

		#endregion

		#region Методы
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Requires the exact runtime type, so an instance of a derived class never equals a
			// base instance and the comparison stays symmetric.
			if (obj.GetType() != typeof (AuditoriumExamsApointmentEntity)) return false;
			return Equals((AuditoriumExamsApointmentEntity) obj);
		}

		public bool Equals(AuditoriumExamsApointmentEntity other)
		{
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;

			// Equality covers the station fields, the lock value, the tmp_ identifiers and counts,
			// and the derived PlacesNeeded and PlacesTooMatch. The volume, auditorium-count and
			// App* fields, tmp_AppliedParticipantsTotal and tmp_ParticipantsLimitCount take no
			// part. PlacesNeeded and PlacesTooMatch are computed from AuditoriumItems and
			// ReservedPlaceCount, so changing either one changes equality and the hash. Change
			// them only while the object is not a key in a hashed collection.
			return
				other.StationID.Equals(StationID) &&
				other.StationCode == StationCode &&
				other.Volume == Volume &&
				Equals(other.StationName, StationName) &&
				other.AppliedAuditoriumsPlacesCount == AppliedAuditoriumsPlacesCount &&
				other.AppliedAuditoriumsCount == AppliedAuditoriumsCount &&
				other.PlacesNeeded == PlacesNeeded &&
				other.PlacesTooMatch == PlacesTooMatch &&
				other.StationLocked == StationLocked &&
				other.tmp_StationsExamsID.Equals(tmp_StationsExamsID) &&
				other.tmp_ExamGlobalID.Equals(tmp_ExamGlobalID) &&
				other.tmp_AppliedParticipantsCount == tmp_AppliedParticipantsCount &&
				other.tmp_AppliedAuditoriumsPCnt == tmp_AppliedAuditoriumsPCnt &&
				other.tmp_AppliedAuditoriumsCount == tmp_AppliedAuditoriumsCount;
		}

		/// <summary>
		/// Hashes exactly the members Equals compares, in a fixed order. A member added to or
		/// removed from one method must be mirrored in the other, or equal objects can hash
		/// differently.
		/// </summary>
		public override int GetHashCode()
		{
			// Multiplying by 397 overflows quickly; unchecked lets it wrap instead of throwing
			// when the project builds with overflow checking.
			unchecked
			{
				int result = StationID.GetHashCode();
				result = (result * 397) ^ StationCode;
				result = (result * 397) ^ Volume.GetHashCode();
				// A null name hashes to 0, consistent with Equals treating two null names as
				// equal.
				result = (result * 397) ^ (StationName != null ? StationName.GetHashCode() : 0);
				result = (result * 397) ^ AppliedAuditoriumsPlacesCount;
				result = (result * 397) ^ AppliedAuditoriumsCount;
				result = (result * 397) ^ PlacesNeeded;
				result = (result * 397) ^ PlacesTooMatch;
				result = (result * 397) ^ StationLocked;
				result = (result * 397) ^ tmp_StationsExamsID.GetHashCode();
				result = (result * 397) ^ tmp_ExamGlobalID;
				result = (result * 397) ^ tmp_AppliedParticipantsCount;
				result = (result * 397) ^ tmp_AppliedAuditoriumsPCnt;
				result = (result * 397) ^ tmp_AppliedAuditoriumsCount;
				return result;
			}
		}
		#endregion
	}
}
