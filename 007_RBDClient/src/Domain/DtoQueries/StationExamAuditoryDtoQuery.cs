using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using System;

namespace RBD.Client.Domain.DtoQueries
{
	/// <summary>
	/// Static query holder for exam-centre auditorium DTOs. Every finder returns an empty list on
	/// empty input instead of running SQL with an empty IN list.
	/// </summary>
	public static class StationExamAuditoryDtoQuery
	{
		/// <summary>
		/// Template with a single {0} slot that each finder fills with its WHERE condition; the
		/// condition must be valid SQL on its own, because nothing is appended after it.
		/// </summary>
		private static string Query
		{
			get 
			{
				// IsPreparation is coalesced to '0' and cast to CHAR(1), so the DTO always gets a
				// one-character value even when the column is null.
				return 
					@"SELECT 
                    sea.Region,
                    sea.StationExamAuditoryID AS DtoID,    
                    a.AuditoriumCode as AuditoriumCode, 
                    a.AuditoriumId as AuditoriumId,
                    sea.StationID as Station,
                    se.ExamGlobalID as Exam,
                    sea.PlacesCount as PlacesCount,
                    sea.ExamFormatCode as ExamFormatCode,
                    cast(coalesce(sea.IsPreparation,'0') as CHAR(1))  as IsPreparationSerialize
                FROM rbd_StationExamAuditory sea
                    JOIN rbd_StationsExams se ON se.StationsExamsID = sea.StationsExamsID 
                    JOIN rbd_Stations st ON st.StationID = se.StationID
                    LEFT JOIN rbd_Auditoriums a ON a.AuditoriumID = sea.AuditoriumID
                WHERE {0}";
			}
		}

		/// <summary>
		/// Получить все аудитории по предметам и регионам
		/// </summary>
		/// <param name="governmentsIds">Регионы</param>
		/// <param name="examsIds">ЕГЭ</param>
		/// <returns>Dto аудиторий</returns>
		public static List<StationExamAuditoryDto> FindDtoAllByGovernmentsExams(IEnumerable<Guid> governmentsIds, IEnumerable<int> examsIds)
		{
			// Empty exams are checked, but governmentsIds is not; an empty government list still
			// reaches the query.
			if (!examsIds.Any())
				return new List<StationExamAuditoryDto>();
			
			// Exam ids are ints formatted straight into the SQL text, so only numbers can get in.
			// Example: exams 3 and 7 give "se.ExamGlobalID IN (3, 7)". Government ids stay in the
			// :ids parameter.
			var whereCondition = string.Format("st.GovernmentID IN (:ids) AND se.ExamGlobalID IN ({0})", string.Join(", ", examsIds.Select(c => c.ToString()).ToArray()));
			string query = string.Format(Query, whereCondition);
			List<StationExamAuditoryDto> dtos = ActiveRecordExtensions.FindHugeData<StationExamAuditoryDto, RbdStationExamAuditory, Guid>(governmentsIds, query);

			return dtos;
		}

		/// <summary>
		/// Получить все аудитории по предметам
		/// </summary>
		/// <param name="examsIds">ЕГЭ</param>
		/// <returns>Dto аудиторий</returns>
		public static List<StationExamAuditoryDto> FindDtoAllByExams(IEnumerable<int> examsIds)
		{
			if (!examsIds.Any())
				return new List<StationExamAuditoryDto>();

			var whereCondition = string.Format("se.ExamGlobalID IN ({0})", string.Join(", ", examsIds.Select(c => c.ToString()).ToArray()));
			string query = string.Format(Query, whereCondition);
			// This path takes no id list for :ids, so the condition must not contain :ids.
			List<StationExamAuditoryDto> dtos = ActiveRecordExtensions.FindByQuery<StationExamAuditoryDto, RbdStationExamAuditory>(query);

			return dtos;
		}


		/// <summary>
		/// Получить все аудитории по ids
		/// </summary>
		/// <param name="auditoriumsIds">Ids аудиторий</param>
		/// <returns>Dto аудиторий</returns>
		public static List<StationExamAuditoryDto> FindDtoAllByAuditoriums(IEnumerable<Guid> auditoriumsIds)
		{	
			if (!auditoriumsIds.Any())
				return new List<StationExamAuditoryDto>();	
			
			// The :ids placeholder is filled by FindHugeData from auditoriumsIds.
			string whereCondition = "sea.AuditoriumID IN (:ids)";
			string query = string.Format(Query, whereCondition);
			List<StationExamAuditoryDto> dtos = ActiveRecordExtensions.FindHugeData<StationExamAuditoryDto, RbdStationExamAuditory, Guid>(auditoriumsIds, query);

			return dtos;
		}

		/// <summary>
		/// Получить все аудитории по ключам
		/// </summary>
		/// <param name="keys">Ключи аудиторий</param>
		/// <param name="examsIds">ЕГЭ</param>
		/// <returns>Dto аудиторий</returns>
		public static List<StationExamAuditoryDto> FindAllBySurrogateKeys(IEnumerable<AuditoriumSurrogateKey> keys, IEnumerable<int> examsIds)
		{
			if(!keys.Any())
				return new List<StationExamAuditoryDto>();

			// Rows are fetched for every distinct station in the keys and then narrowed in memory,
			// because a surrogate key cannot be put into the SQL directly.
			var stationsIds = keys.Select(c => c.Station).Distinct();
		    var stationsExamAuditory = FindDtoAllByStationsAndExams(stationsIds, examsIds);
			// The HashSet drops rows that compare equal under the DTO's own equality before
			// filtering.
			var hashDto = new HashSet<StationExamAuditoryDto>();
			hashDto.UnionWith(stationsExamAuditory);
			// keys is enumerated once per row here, so a lazy sequence is re-evaluated each time.
			return hashDto.Where(c => keys.Contains(c.AuditoriumSurrogateKey)).ToList();
		}

		/// <summary>
		/// Получить все аудитории по ключам
		/// </summary>
		/// <param name="keys">Ключи аудиторий</param>
		/// <returns>Dto аудиторий</returns>
		public static List<StationExamAuditoryDto> FindAllBySurrogateKeys(IEnumerable<AuditoriumSurrogateKey> keys)
		{
			if (!keys.Any())
				return new List<StationExamAuditoryDto>();

			var stationsIds = keys.Select(c => c.Station).Distinct();
			var stationsExamAuditory = FindDtoAllByStations(stationsIds);
			var hashDto = new HashSet<StationExamAuditoryDto>();
			hashDto.UnionWith(stationsExamAuditory);
			return hashDto.Where(c => keys.Contains(c.AuditoriumSurrogateKey)).ToList();
		}

		/// <summary>
		/// Получает все аудитории по Id ППЭ и ID Cвязки ППЭ с ЕГЭ
		/// </summary>
		/// <param name="stationsIds">Ids станций</param>
		/// <param name="examsIds">Ids экзаменов</param>
		/// <returns></returns>
		public static List<StationExamAuditoryDto> FindDtoAllByStationsAndExams(IEnumerable<Guid> stationsIds, IEnumerable<int> examsIds)
		{
			if (!stationsIds.Any() || !examsIds.Any())
				return new List<StationExamAuditoryDto>();

			// Stations go through :ids and exams through the separate named :examsIds parameter
			// passed as an array.
			const string joinAuditoriums = "se.StationID IN (:ids) AND se.ExamGlobalID IN (:examsIds)";
			string query = string.Format(Query, joinAuditoriums);

			List<StationExamAuditoryDto> dtos = 
				ActiveRecordExtensions.FindHugeData<StationExamAuditoryDto, RbdStationExamAuditory, Guid>(stationsIds, query, new KeyValuePair<string, object>("examsIds", examsIds.ToArray()));

			return dtos;
		}

		/// <summary>
		/// Получает все аудитории по Id ППЭ и ID Cвязки ППЭ с ЕГЭ
		/// </summary>
		/// <param name="stationsIds">Ids станций</param>
		/// <returns></returns>
		public static List<StationExamAuditoryDto> FindDtoAllByStations(IEnumerable<Guid> stationsIds)
		{
			if (!stationsIds.Any())
				return new List<StationExamAuditoryDto>();

			const string joinAuditoriums = "se.StationID IN (:ids)";
			string query = string.Format(Query, joinAuditoriums);

			List<StationExamAuditoryDto> dtos =
				ActiveRecordExtensions.FindHugeData<StationExamAuditoryDto, RbdStationExamAuditory, Guid>(stationsIds, query);

			return dtos;
		}

		/// <summary>
		/// Получает все аудитории по Id ППЭ и ID Cвязки ППЭ с ЕГЭ
		/// </summary>
		/// <param name="seIds">Ids cвязки ппэ и еге</param>
		/// <returns></returns>
		public static List<StationExamAuditoryDto> FindDtoAllByStationExams(IEnumerable<Guid> seIds)
		{
			if (!seIds.Any())
				return new List<StationExamAuditoryDto>();

			const string joinAuditoriums = "sea.StationsExamsID IN (:ids)";
			string query = string.Format(Query, joinAuditoriums);

			List<StationExamAuditoryDto> dtos =
				ActiveRecordExtensions.FindHugeData<StationExamAuditoryDto, RbdStationExamAuditory, Guid>(seIds, query);

			return dtos;
		}
	}
}
