/*
 * Query that returns auditorium id and subject code pairs for auditoriums on the given stations,
 * limited to stations linked to the given exams. It skips stations and auditoriums marked deleted.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Stations.StationsQueries
{
	/// <summary>
	/// Все записи предметов аудиторий на станциях с заданными идентификаторами
	/// </summary>
	public class AuditoriumSubjectsEntitiesQuery : StationEntitiesQueryBase<AuditoriumSubjectDto>
	{
        /// <summary>
        /// Both arrays go to StationEntitiesQueryBase, which supplies the :ExamGlobalIds and
        /// :StationIds values.
        /// </summary>
        public AuditoriumSubjectsEntitiesQuery(int[] examIds, Guid[] stationIds)
            : base(examIds, stationIds)
		{
		}

		protected override string Query
		{
			get
			{
				// rbd_StationsExams is joined without grouping, so a station linked to several of
				// the listed exams returns each auditorium subject once per matching exam. Only
				// station and auditorium DeleteType are checked; subject rows are not filtered.
				return @"SELECT aus.AuditoriumID, 
                            aus.SubjectCode
                        FROM rbd_Stations s
                        JOIN rbd_StationsExams se ON se.StationID = s.StationID
                        JOIN rbd_Auditoriums a ON a.StationID = s.StationID
                        JOIN rbd_AuditoriumsSubjects aus ON aus.AuditoriumID = a.AuditoriumID
                        WHERE s.DeleteType = 0
	                        AND a.DeleteType = 0 
                            AND se.ExamGlobalID IN (:ExamGlobalIds)
                            AND s.StationID in (:StationIds)";
			}
		}
	}
}
