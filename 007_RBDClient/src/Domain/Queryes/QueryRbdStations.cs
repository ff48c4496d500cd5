/*
 * Holds the SQL text behind station screens. The texts cover station schedules, automatic
 * appointment of participants, picking auditoriums per subject, stations not yet attached to an
 * exam, registration counts and station capacity for exam planning. A static constructor fills
 * every field once, before any member of the class is first read. Parts built by SqlHelper and the
 * participant-category constant are concatenated in at that point, so they are fixed for the life
 * of the process. Each text still contains numbered format items such as {0} and named bind
 * parameters such as :examGlobalIds. Callers must replace every format item with a SQL fragment or
 * an empty string, and bind every parameter, before the text can run. Format items placed after a
 * WHERE condition must be empty or start with AND. Format items placed inside a FROM clause must
 * be whole JOIN clauses.
 */
using System;
using RBD.Client.Components;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes
{
    /// <summary>
    /// Класс, который хранит в себе запросы для сущностей (Stations).
    /// </summary>
    public static class QueryRbdStations
    {
        /// <summary>
        /// Per-exam schedule for each station: participant, seat, classroom and worker counts.
        /// Format items: {2} is a join clause placed right after rbd_Stations s. {0}, {1} and {3}
        /// are appended to the WHERE clause. The :Exams parameter bounds the exam list.
        /// </summary>
        public static string StationShedule;
   
        /// <summary>
        /// Per station and subject, the number of auditorium assignments. Only stations that have
        /// participants on the given exams are counted.
        /// </summary>
        public static string AutomaticAppointmentAuditoryData;
        
        /// <summary>
        /// One summary row per station for automatic appointment. It gives participant, seating and
        /// worker counts, queue and seating-date information across the given exam list.
        /// </summary>
        public static string AutomaticAppointmentCoreData;

        /// <summary>
        /// Compact per-station seating result whose three columns are returned under the aliases
        /// X1, X2 and X3.
        /// </summary>
        public static string AutomaticAppointmentParticipantSeated;

        /// <summary>
        /// Distinct subjects per station among the given exams, limited to stations that have
        /// participants.
        /// </summary>
        public static string AutomaticAppointmentSubjectsData;

        /// <summary>
        /// Lists one station's exams for a date and wave, with whether a given auditorium is
        /// already assigned to each exam.
        /// </summary>
        public static string GetAuditoriumSubjectsEntities;

        /// <summary>
        /// Stations not yet linked to a given exam, with their capacity and their load from other
        /// exams on the same date.
        /// </summary>
        public static string NotAppiontmentQuery;

        /// <summary>
        /// Registrations per station and exam, broken down by the participant's registration school
        /// and that school's government.
        /// </summary>
        public static string RegistrationCountQuery;

        /// <summary>
        /// Per station and exam, used and total places for execute-verbal, prepare-verbal and
        /// written auditoriums, plus shortage and surplus figures. Marked [Obsolete], so any
        /// reference to it makes the compiler warn. The text has format items {0} through {11}.
        /// </summary>
        [Obsolete]
        public static string StationExamAuditoryAppointments;

        /// <summary>
        /// IDs of non-deleted stations that have at least one non-deleted auditorium flagged IsLab.
        /// {0} and {1} are appended as extra WHERE conditions.
        /// </summary>
        public static string StationsWithLab;

        /// <summary>
        /// Stations with the verbal exam form and their per-exam state on one date. Their capacity
        /// is split into execute-verbal, prepare-verbal and written places.
        /// </summary>
        public static string VerbalStationsToExam;

        /// <summary>
        /// Stations with their place volumes and their per-exam state on one date, split by the
        /// auditorium VideoControl value.
        /// </summary>
        public static string StationsToExam;

        /// <summary>
        /// Per exam and station on one date: the fixed places count and the number of participants
        /// assigned.
        /// </summary>
        public static string StationsForCalculate;

        /// <summary>
        /// Builds every query text once. Concatenation with SqlHelper output, the literal 4 and the
        /// RbdcParticipantCategories constant happens here, not at execution time. Only the format
        /// items and bind parameters are left for the caller.
        /// </summary>
        static QueryRbdStations()
        {
            // CROSS JOIN dat_Exams yields one row per station and requested exam, even when the
            // station has no StationsExams row. In that case every count column comes back NULL.
            // Example: 10 stations and 3 exams in :Exams give 30 rows. Each count comes from a
            // separate grouped subquery keyed by StationsExamsID, or StationId for workers on the
            // station. This keeps the counts from multiplying each other, which a flat join of all
            // the tables would do. WorkerOnStation depends only on the station, so it repeats on
            // every exam row of that station.
            StationShedule =
                @"SELECT        
		                                            s.StationID as StationID,
		                                            e.ExamGlobalID as ExamGlobalID, 
		                                            s.StationCode as StationCode, 
		                                            s.StationName as StationName, 
		                                            P.Participants,
		                                            sa.Seats,
		                                            sa.Classrooms,
		                                            woe.WorkerOnExam,
		                                            wos.WorkerOnStation,
		                                            pps.ParticipantSeat
                                            FROM rbd_Stations s
                                                {2}
                                            JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
                                            CROSS JOIN dat_Exams e
                                            left outer JOIN rbd_StationsExams se ON se.StationID = s.StationID and se.ExamGlobalID = e.ExamGlobalID
                                            LEFT JOIN
                                            (	SELECT COUNT(*) AS Participants, StationsExamsID
	                                            FROM rbd_ParticipantsExamsOnStation
	                                            GROUP BY StationsExamsID
                                            )P ON P.StationsExamsID = se.StationsExamsID
                                            LEFT JOIN         
                                            (SELECT cast(SUM(PlacesCount) as integer) Seats, COUNT(*) Classrooms, StationsExamsID
                                               FROM rbd_StationExamAuditory
	                                            GROUP BY StationsExamsID
                                            ) AS sa ON sa.StationsExamsID = se.StationsExamsID
                                            LEFT JOIN         
                                            (	SELECT COUNT(*) WorkerOnExam, StationsExamsID
                                               FROM rbd_StationWorkerOnExam
                                               GROUP BY StationsExamsID
                                            ) woe ON woe.StationsExamsID = se.StationsExamsID
                                            LEFT JOIN         
                                            (	SELECT COUNT(*) WorkerOnStation, StationId
                                               FROM rbd_StationWorkerOnStation
                                               GROUP BY StationId
                                            ) wos ON wos.StationId = s.StationId
                                            LEFT JOIN         
                                            (  SELECT COUNT(*) ParticipantSeat, p.StationsExamsID
                                               FROM rbd_ParticipantsExamPStation p
                                               JOIN rbd_ParticipantsExamsOnStation pe ON p.ParticipantsExamsOnStationID = pe.ParticipantsExamsOnStationID AND p.StationsExamsID = pe.StationsExamsID
                                               GROUP BY p.StationsExamsID
                                            ) pps ON pps.StationsExamsID = se.StationsExamsID AND se.ExamGlobalID = e.ExamGlobalID
                                            WHERE s.DeleteType = 0 and e.ExamGlobalID in (:Exams) {0} {1} {3}";

            // Derived table t holds the stations that have at least one participant on the
            // requested exams, after the caller's {0}, {1} and {2} filters. The outer query only
            // counts auditoriums of those stations. The sep5 left join plus coalesce makes a
            // missing property behave as value 0, so :MixedLingvoProperty = 0 keeps stations
            // without the property. DataName counts rbd_StationExamAuditory rows whose Region is
            // not null. Example: a station with two auditoriums assigned for one subject yields
            // one row with DataName 2. Rows are ordered by subject code.
            AutomaticAppointmentAuditoryData =
                @"SELECT
						se.StationID as StationId,
						subj.SubjectName as SubjectName, 
						COUNT(sea.Region) AS DataName
					FROM rbd_StationExamAuditory as sea
					JOIN rbd_StationsExams se ON 
						sea.StationsExamsID = se.StationsExamsID AND sea.StationID = se.StationID 
					JOIN rbd_Stations st ON se.StationID = st.StationID
					JOIN dat_Exams e ON 
						se.ExamGlobalID = e.ExamGlobalID
					JOIN dat_Subjects subj ON e.SubjectCode = subj.SubjectCode
                    left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
					join 
						(							
							select 
								st.StationID, e.ExamGlobalID 
							from 
								rbd_ParticipantsExamsOnStation peos
							join rbd_ParticipantsExams pe on
								peos.ExamGlobalID = pe.ExamGlobalID AND peos.ParticipantsExamsID = pe.ParticipantsExamsID
							join dat_Exams e on
								pe.ExamGlobalID = e.ExamGlobalID
							join rbd_StationsExams se on
								se.StationsExamsID = peos.StationsExamsID
							join rbd_Stations st on
								st.StationID = se.StationID
							left outer join rbd_ParticipantsExamPStation pp on
								pp.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
								and pp.StationsExamsID = peos.StationsExamsID	   
							where e.ExamGlobalID IN (:examGlobalIds)
                                AND st.DeleteType = 0 {0} {1} {2}
							group by 
								st.StationID, e.ExamGlobalID
						) AS t ON se.StationID = t.StationID AND t.ExamGlobalID = e.ExamGlobalID
                    where coalesce(sep5.PropertyValue, 0) = :MixedLingvoProperty
                            and EXISTS (SELECT 1 
                                FROM rbd_StationsExams sse 
                                WHERE sse.StationID = st.StationID 
                                    AND sse.ExamGlobalID IN (:examGlobalIds))
					GROUP BY subj.SubjectName, se.StationID, e.SubjectCode
					order by e.SubjectCode";

            AutomaticAppointmentCoreData =
                @"select 
						st.StationID AS StationId,
						st.StationCode, 
						st.StationName,
						cast(st.IsTOM as int) as StationIsTomInt,
                        gek.IsWorkerGekAppointed,
                        manager.IsWorkerManagerAppointed,
                        cast(se.LockOnStation as int) as LockOnStationInt,
						
                        count(p.LimitPotencial) as LimitedParticipantsAppointed,
                        count(pe.Region) as ParticipantsAppointed, 
						count(coalesce(pp.Region, opp.Region)) as ParticipantsSeated, 
                        count(gia.ParticipantID) as ParticipantsWithGiaAllowed, 
                             (SELECT 
									count(distinct CAST(swoe.StationWorkerId AS VARCHAR(38)))
								FROM 
									rbd_StationWorkerOnExam AS swoe 
									JOIN rbd_StationsExams se1 ON se1.StationsExamsID = swoe.StationsExamsID
									JOIN dat_Exams e1 ON e1.ExamGlobalID = se1.ExamGlobalID
									JOIN rbd_Stations s ON s.StationId = swoe.StationId
								WHERE swoe.SWorkerPositionID = 2 
                                    AND s.StationId = st.StationID
                                    AND e1.ExamGlobalID IN (:examGlobalIds)
						) AS OrganizersAppointed ,
						(
								SELECT COUNT(*) 
								FROM rbd_StationWorkerOnExam swe
								JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = swe.StationsExamsID
								JOIN dat_Exams sub_e ON sub_e.ExamGlobalID = sub_se.ExamGlobalID
								WHERE sub_se.StationID = st.StationID 
                                    AND sub_e.ExamGlobalID IN (:examGlobalIds)
                                    AND swe.AuditoriumID IS NOT null
						) AS WorkerAppointCount,
                        (
                            SELECT MAX(QueueNumber)
	                        FROM orl_ParticipantsExamPStation peps
	                        JOIN rbd_StationsExams se1 ON se1.StationsExamsID = peps.StationsExamsID
	                        JOIN dat_Exams e1 ON e1.ExamGlobalID = se1.ExamGlobalID
	                        WHERE se1.StationID = st.StationID
                                AND e1.ExamGlobalID IN (:examGlobalIds)
						) AS MaxQueueNumber,


                        (SELECT count(distinct se1.StationID)
	                    FROM rbd_StationsExamsProperties sep1
                        JOIN rbd_StationsExams se1 ON se1.StationsExamsID = sep1.StationsExamsID
                        WHERE se1.StationID = st.StationID
                            AND se1.ExamGlobalID IN (:examGlobalIds)
                            AND sep1.PropertyType in (1, 2)
                            AND sep1.PropertyValue = '1'
                        ) AS PrintEvvetiaOrScanTechnology,

                        (SELECT MAX(sp5.CreateDate)
                        FROM dbo.rbd_SeatingProperty sp5
                        JOIN dbo.rbd_ParticipantsExamPStation peps5 ON peps5.PExamPlacesOnStationID = sp5.PExamPlacesOnStationID
                        JOIN dbo.rbd_ParticipantsExamsOnStation peos5 ON peos5.ParticipantsExamsOnStationID = peps5.ParticipantsExamsOnStationID
                        JOIN dbo.rbd_StationsExams se5 ON se5.StationsExamsID = peos5.StationsExamsID
                        JOIN dbo.dat_Exams e5 ON e5.ExamGlobalID = se5.ExamGlobalID
                        WHERE e5.ExamGlobalID IN (:examGlobalIds)
	                        AND se5.StationID = st.StationID) SeatingDate

					from 
						rbd_ParticipantsExamsOnStation peos
					join rbd_ParticipantsExams pe on
						peos.ExamGlobalID = pe.ExamGlobalID AND peos.ParticipantsExamsID = pe.ParticipantsExamsID
					left join rbd_Participants p on 
						pe.ParticipantID = p.ParticipantID AND p.LimitPotencial = 1 
                    left join (
                        SELECT  
		                    p1.ParticipantID,		                    
		                    pc.CategoryCode,
		                    prop.PValue
	                    FROM rbd_Participants p1
	                    LEFT join rbd_ParticipantProperties prop ON prop.ParticipantId = p1.ParticipantID AND prop.Property = " + 4 + @"
	                    LEFT JOIN rbdc_ParticipantCategories pc ON p1.ParticipantCategoryFK = pc.CategoryID
                        where prop.PValue = 1 or pc.CategoryCode is null or pc.CategoryCode != " + RbdcParticipantCategories.ParticipantBaseOoCurrentYear + @"
                    ) as gia ON pe.ParticipantID = gia.ParticipantID 
                    join dat_Exams e on
						pe.ExamGlobalID = e.ExamGlobalID
					join rbd_StationsExams se on
						se.StationsExamsID = peos.StationsExamsID
					join rbd_Stations st on
						st.StationID = se.StationID
                     JOIN(
                        SELECT s.StationID, COUNT(distinct ss.StationWorkerId) AS IsWorkerGekAppointed
                        FROM rbd_Stations s 
                        JOIN rbd_StationsExams se ON s.StationID = se.StationID
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 5
                        WHERE e.ExamGlobalID IN (:examGlobalIds)
                        GROUP BY s.StationID
                    ) gek ON gek.StationID = st.StationID
                    JOIN(
                        SELECT s.StationID, COUNT(ss.REGION) AS IsWorkerManagerAppointed
                        FROM rbd_Stations s 
                        JOIN rbd_StationsExams se ON s.StationID = se.StationID
                        JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                        LEFT OUTER JOIN rbd_StationWorkerOnExam ss ON ss.StationsExamsID = se.StationsExamsID AND ss.SWorkerPositionID = 1
                        WHERE e.ExamGlobalID IN (:examGlobalIds)
                        GROUP BY s.StationID
                    ) manager ON manager.StationID = st.StationID
					left join rbd_ParticipantsExamPStation pp ON pp.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
					left join orl_ParticipantsExamPStation opp ON opp.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
                    left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
					where
                        EXISTS (SELECT 1 
                            FROM rbd_StationsExams sse 
                            WHERE sse.StationID = st.StationID 
                               
                                AND sse.ExamGlobalID IN (:examGlobalIds)) 
                        AND e.ExamGlobalID IN (:examGlobalIds)                        
                        and coalesce(sep5.PropertyValue, 0) = :MixedLingvoProperty
                        AND st.DeleteType = 0 {0} {1} {2}
					group by 
						st.StationID, st.StationCode, StationName,gek.IsWorkerGekAppointed,
                        manager.IsWorkerManagerAppointed, st.IsTOM, se.LockOnStation
					order by
						st.StationCode				
				";

            // Built from the same participant-on-station joins and filters as the core data query,
            // including the {0}, {1} and {2} format items and the mixed-lingvo condition. X1 is
            // the station ID. X2 counts participant rows matched in rbd_ParticipantsExamPStation
            // with a non-null Region. X3 is the number of worker-on-exam rows that have an
            // AuditoriumID, for the station and requested exams.
            AutomaticAppointmentParticipantSeated =
                @"
					select 
						st.StationID AS X1,
						count(pp.Region) as X2,
                        (SELECT COUNT(*) 
								FROM rbd_StationWorkerOnExam swe
								JOIN rbd_StationsExams sub_se ON sub_se.StationsExamsID = swe.StationsExamsID
								JOIN dat_Exams sub_e ON sub_e.ExamGlobalID = sub_se.ExamGlobalID
								WHERE sub_se.StationID = st.StationID 
                                    AND sub_e.ExamGlobalID IN (:examGlobalIds)
									AND swe.AuditoriumID IS NOT NULL) AS X3
					from 
						rbd_ParticipantsExamsOnStation peos
					join rbd_ParticipantsExams pe on
						peos.ExamGlobalID = pe.ExamGlobalID AND peos.ParticipantsExamsID = pe.ParticipantsExamsID
					join dat_Exams e on
						pe.ExamGlobalID = e.ExamGlobalID
					join rbd_StationsExams se on
						se.StationsExamsID = peos.StationsExamsID
					join rbd_Stations st on
						st.StationID = se.StationID
					left join rbd_ParticipantsExamPStation pp on
						pp.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
						and pp.StationsExamsID = peos.StationsExamsID
                    left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
					where st.DeleteType = 0 
                        and coalesce(sep5.PropertyValue, 0) = :MixedLingvoProperty
                        AND e.ExamGlobalID IN (:examGlobalIds)  
                        {0} {1} {2}
					group by 
						st.StationID";

            // The inner derived table t selects the stations with participants, after the caller's
            // filters. The outer query lists each subject of the requested exams that has
            // participants at those stations. GROUP BY over station and subject removes duplicate
            // participant rows, so each pair appears once. Rows are ordered by subject code, then
            // name.
            AutomaticAppointmentSubjectsData =
                @"
				select 
					t.StationID AS StationId,
					subj.SubjectCode, subj.SubjectName
				from 
					rbd_ParticipantsExamsOnStation peos
				join rbd_ParticipantsExams pe on
					peos.ExamGlobalID = pe.ExamGlobalID AND peos.ParticipantsExamsID = pe.ParticipantsExamsID
				join dat_Exams e on
					pe.ExamGlobalID = e.ExamGlobalID
				JOIN dat_Subjects subj ON e.SubjectCode = subj.SubjectCode	
				join rbd_StationsExams se on
					se.StationsExamsID = peos.StationsExamsID
                left join rbd_StationsExamsProperties sep5 on sep5.StationsExamsID = se.StationsExamsID and sep5.PropertyType = :IsMixedLingvo
				join 
				(							
					select 
						st.StationID 
					from 
						rbd_ParticipantsExamsOnStation peos
					join rbd_ParticipantsExams pe on
						peos.ExamGlobalID = pe.ExamGlobalID AND peos.ParticipantsExamsID = pe.ParticipantsExamsID
					join dat_Exams e on
						pe.ExamGlobalID = e.ExamGlobalID
					join rbd_StationsExams se on
						se.StationsExamsID = peos.StationsExamsID
					join rbd_Stations st on
						st.StationID = se.StationID
					left outer join rbd_ParticipantsExamPStation pp on
						pp.ParticipantsExamsOnStationID = peos.ParticipantsExamsOnStationID 
						and pp.StationsExamsID = peos.StationsExamsID	   
					where e.ExamGlobalID IN (:examGlobalIds)
                        AND st.DeleteType = 0 {0} {1} {2}
					group by 
						st.StationID
				) AS t ON se.StationID = t.StationID
                where e.ExamGlobalID IN (:examGlobalIds)
                    and coalesce(sep5.PropertyValue, 0) = :MixedLingvoProperty
                    AND EXISTS (SELECT 1 
                            FROM rbd_StationsExams sse 
                            WHERE sse.StationID = t.StationID 
                                AND sse.ExamGlobalID IN (:examGlobalIds))
				GROUP BY t.StationID, subj.SubjectCode, subj.SubjectName
				order by subj.SubjectCode, subj.SubjectName
			";

            // Returns one row per StationsExams row of :stationId whose exam falls on :examDate
            // and :waveCode. ChooseInt is 1 when the left join finds an assignment of
            // :auditoriumId to that exam, and PlacesCount is then that assignment's value.
            // Otherwise ChooseInt is 0 and PlacesCount is NULL. IsSubjectLockedInt ignores the
            // row's exam. It counts the seated participants in :auditoriumId across all exams on
            // :examDate, so every row carries the same number, and any value above 0 means seating
            // already exists there that day.
            GetAuditoriumSubjectsEntities =
                @"
                    select 
	                    case when sea.StationExamAuditoryID is not null then 1
	                    else 0 end as ChooseInt,
	                    sea.StationExamAuditoryID as StationExamAuditoryID,
	                    se.StationsExamsID as StationsExamsID,

                        (SELECT COUNT(peps.Region)
                         FROM rbd_ParticipantsExamPStation peps
		                    JOIN rbd_StationsExams se1 ON se1.StationsExamsID = peps.StationsExamsID
		                    JOIN dat_Exams ex1 on ex1.ExamGlobalID = se1.ExamGlobalID
                         WHERE 
                            peps.AuditoriumID = :auditoriumId AND
                            ex1.ExamDate = :examDate) as IsSubjectLockedInt,

	                    ex.ExamGlobalID,
	                    sbj.SubjectCode,
	                    sbj.SubjectName,
	                    sea.PlacesCount	
                    from 
	                    rbd_StationsExams se 
	                    inner join dat_Exams ex
		                    on ex.ExamGlobalID = se.ExamGlobalID	
	                    inner join dat_Subjects sbj
		                    on sbj.SubjectCode = ex.SubjectCode	
	                    left outer join rbd_StationExamAuditory sea
		                    on sea.StationsExamsID = se.StationsExamsID
		                    and sea.StationID = se.StationID
		                    and sea.AuditoriumID = :auditoriumId                            
                    where                         
	                    se.StationID = :stationId
	                    and ex.ExamDate = :examDate
	                    and ex.WaveCode = :waveCode";

            // Lists the non-deleted stations that have no StationsExams row for :examGlobalId. The
            // NOT IN subquery keeps only rows with that exam, so its LEFT JOIN behaves like an
            // inner join. ParticipantAppiontment is always 0 and FixCount is always NULL.
            // ParticipantOtherExam counts participants already at the station for other exams on
            // the same date, but only through StationsExams rows with no fixed PlacesCount. {3}
            // can add conditions there on prt or pes. Volume counts the non-bad places in the
            // station's non-deleted auditoriums, and COUNT over the left join gives 0 for a
            // station without places. FixStationPlaces sums the fixed PlacesCount of that date's
            // exams and is NULL when none is fixed. {0}, {1} and {2} come before the trailing
            // "and", so each must be empty or start with AND.
            NotAppiontmentQuery =
                @"SELECT s.StationID AS StationID,
						0 AS ParticipantAppiontment,
						(
							SELECT COUNT(CAST(ParticipantsExamsOnStationID AS VARCHAR(38))) 
							FROM rbd_StationsExams sub_se
							JOIN rbd_ParticipantsExamsOnStation sub_pe ON 
								sub_se.StationsExamsID = sub_pe.StationsExamsID AND 
								sub_se.ExamGlobalID = sub_pe.ExamGlobalID
                            JOIN rbd_ParticipantsExams pes
                                on pes.ParticipantsExamsID = sub_pe.ParticipantsExamsID and
                                sub_pe.ExamGlobalID = pes.ExamGlobalID
                            JOIN rbd_Participants prt 
                                on prt.ParticipantID = pes.ParticipantID
							JOIN dat_Exams e ON e.ExamGlobalID = sub_pe.ExamGlobalID
							    AND e.ExamDate = :examDate
							WHERE e.ExamGlobalID != :examGlobalId
								AND sub_se.StationID = s.StationID
                                AND sub_se.PlacesCount IS NULL
                                {3}
						) AS ParticipantOtherExam,

						s.StationCode AS Code,
						s.StationName AS Name,
						s.SchoolFK as SchoolBaseStation,
						COUNT (p.IsBad) AS Volume, 
						(
							SELECT CAST(sum(se.PlacesCount) AS INTEGER)
							FROM rbd_Stations sub_s 
							JOIN rbd_StationsExams se ON sub_s.StationID = se.StationID
							JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
							    AND e.ExamDate = :examDate
							WHERE se.PlacesCount IS NOT NULL AND sub_s.StationID = s.StationID
						) AS FixStationPlaces,

						null AS FixCount
					FROM rbd_Stations s
					LEFT JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
					LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
					WHERE s.DeleteType = 0 {0} {1} {2} and
						s.StationID NOT IN
							(
								SELECT s.StationID FROM rbd_Stations s
								LEFT JOIN rbd_StationsExams se ON s.StationID = se.StationID
								WHERE ExamGlobalID = :examGlobalId
							)
					GROUP BY 
						s.SchoolFK, s.StationCode,s.StationID,s.StationName";

            // Every joined row is one participant registration, so count(*) is the number of
            // participants per station, exam, government and registration school. Example: 12
            // participants from one school on one exam at one station give one row with
            // RegistrationCount 12. :StationIds takes a list. {0} adds extra WHERE conditions.
            RegistrationCountQuery =
                @"select se.StationID, e.ExamGlobalID, g.GovernmentCode, sc.SchoolCode, sc.ShortName, count(*) as RegistrationCount
				from rbd_StationsExams se
				join rbd_ParticipantsExamsOnStation pes on pes.StationsExamsID = se.StationsExamsID
				join dat_Exams e on e.ExamGlobalID = pes.ExamGlobalID
				join rbd_ParticipantsExams pe on pe.ParticipantsExamsID = pes.ParticipantsExamsID
				join rbd_Participants p on p.ParticipantID = pe.ParticipantID
                join rbd_Schools sc on sc.SchoolID = p.SchoolRegistration
                join rbd_Governments g on g.GovernmentID = sc.GovernmentID
				where se.StationID in (:StationIds)
					and e.ExamDate = :ExamDate 
					{0}
				group by se.StationID, e.ExamGlobalID, g.GovernmentCode, sc.SchoolCode, sc.ShortName";

            StationExamAuditoryAppointments =
                @"SELECT
                se.StationsExamsID as tmp_StationsExamsID,
                ex.ExamGlobalID as tmp_ExamGlobalID,
                s.StationID as StationID,
                s.StationCode,
                s.StationName,
                s.Volume,
                coalesce(es.TotalExecuteVerbalVolume,0)  as TotalExecuteVerbalVolume,
                coalesce(aeva.PlacesCount,0) as UsedExecuteVerbalVolume,                
                coalesce(waeva.PlacesCount,0) as UsedWrittenVolume,                
                coalesce(ps.TotalPrepareVerbalVolume,0) as TotalPrepareVerbalVolume,
                coalesce(writ.TotalWrittenVolume , 0) as TotalWrittenVolume,
                coalesce(apva.PlacesCount,0) as UsedPrepareVerbalVolume,                
                pva.AuditoryCount as PrepareVerbalAuditoriumCount,
                pva.PlacesCount as AppPrepareVerbalVolume,
                eva.AuditoryCount as ExecuteVerbalAuditoriumCount,
                eva.PlacesCount as AppExecuteVerbalVolume,
                weva.AuditoryCount as WrittenAuditoriumCount,
                weva.PlacesCount as AppWrittenVolume,
                CASE
		            WHEN se.LockOnStation = 1 THEN 1
		            WHEN t.StationID IS NULL THEN 0 
		            ELSE 1 END as StationLocked,
	            pes.tmp_AppliedParticipantsCount as tmp_AppliedParticipantsCount,
                pesTotal.tmp_AppliedParticipantsCount as tmp_AppliedParticipantsTotal,
                PlacesNeeded,                
                CASE WHEN PlacesNeeded < 0 THEN 0 ELSE PlacesTooMatch END AS PlacesTooMatch,
                A.PlacesCount as tmp_AppliedAuditoriumsPCnt,
	            A.AuditoryCount AS tmp_AppliedAuditoriumsCount
            FROM rbd_StationsExams se 
            INNER JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID
            JOIN 
            (  
	            SELECT 
		            s.StationID,
		            s.StationCode,
		            s.StationName,
                    s.AreaID,
		            count(CAST(pl.PlacesID AS VARCHAR(38))) Volume
	            FROM rbd_Stations s 
	            left JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0 
                JOIN rbd_Places pl ON pl.AuditoriumID = a.AuditoriumID AND pl.IsBad = 0
                WHERE s.DeleteType = 0 {1} {0} {8} {10}
                GROUP BY s.StationID, s.StationCode, s.StationName, s.AreaID, s.GovernmentID
            ) s ON se.StationID = s.StationID
            left outer join 
            (
				select 
					s.StationID,
					COUNT(cast(epl.PlacesID As varchar(38))) TotalExecuteVerbalVolume
				FROM rbd_Stations s 
				join rbd_Auditoriums a on s.StationID = a.StationID and a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":executeVerbal") + @"
                join rbd_Places epl on epl.AuditoriumID = a.AuditoriumID and epl.IsBad = 0 and epl.PlaceType=:placeVerbal
                WHERE s.DeleteType = 0 {0}{1}{8}
                GROUP BY s.StationID
            ) es on se.StationID = es.StationID
            left outer join
            (
				select se.StationID,
                    e.SubjectCode,
					cast(SUM(sea.PlacesCount) as integer) AS PlacesCount
				from rbd_StationExamAuditory sea
				INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID
				join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
                join dat_Exams e on e.ExamGlobalId = se.ExamGlobalId
				WHERE a1.DeleteType = 0 
                    and se.ExamGlobalID in (:VoiceExamGlobalIds)
					and coalesce(sea.IsPreparation,0) = 0 
                    {2} {9}
				GROUP BY se.StationID, e.SubjectCode
            ) as aeva on aeva.StationID = se.StationID and " + SqlHelper.Mod("ex.SubjectCode", 20) + " = " + SqlHelper.Mod("aeva.SubjectCode", 20) + @"
            left outer join
            (
				select 
					cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
					se.StationsExamsID
				from rbd_StationExamAuditory sea
				INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID 
				join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
				WHERE a1.DeleteType = 0 
                    and se.ExamGlobalID in (:ExamGlobalID)
                    {2} {9}
				GROUP BY se.StationsExamsID
            ) as waeva on waeva.StationsExamsID = se.StationsExamsID
            left outer join
            (
				select 
					s.StationID,
					COUNT(cast(ppl.PlacesID As varchar(38))) TotalPrepareVerbalVolume
				FROM rbd_Stations s 
				join rbd_Auditoriums a on s.StationID = a.StationID and a.DeleteType = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":preparationVerbal") + @" 
                join rbd_Places ppl on ppl.AuditoriumID = a.AuditoriumID and ppl.IsBad = 0 
                WHERE s.DeleteType = 0 {0}{8}
                GROUP BY s.StationID
            )ps on se.StationID = ps.StationID
            left outer join
            (
				select 
					s.StationID,
					COUNT(cast(ppl.PlacesID As varchar(38))) TotalWrittenVolume
				FROM rbd_Stations s 
				join rbd_Auditoriums a on s.StationID = a.StationID and a.DeleteType = 0
                    and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Voice) + " and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Preparation) + @" 
                join rbd_Places ppl on ppl.AuditoriumID = a.AuditoriumID and ppl.IsBad = 0 
                WHERE s.DeleteType = 0 {0}{8}
                GROUP BY s.StationID
            ) writ on se.StationID = writ.StationID
            left outer join
            (
				select se.StationID,
                    e.SubjectCode,
					cast(SUM(sea.PlacesCount) as integer) AS PlacesCount
				from rbd_StationExamAuditory sea
				INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID
				join rbd_StationsExams se on sea.StationsExamsID = se.StationsExamsID
                join dat_Exams e on e.ExamGlobalId = se.ExamGlobalId
				WHERE a1.DeleteType = 0 
                    and se.ExamGlobalID in (:VoiceExamGlobalIds)
					and sea.IsPreparation = 1					 {9}
				GROUP BY se.StationID, e.SubjectCode
            ) as apva on apva.StationID = se.StationID and " + SqlHelper.Mod("ex.SubjectCode", 20) + " = " + SqlHelper.Mod("apva.SubjectCode", 20) + @"
            LEFT OUTER JOIN 
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID				
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:VoiceExamGlobalIds) {2} {9}
                GROUP BY se.StationID
            ) AS A on A.StationID = se.StationID
            LEFT OUTER JOIN 
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID	
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:ExamGlobalID)   
					{2} {9}
                GROUP BY se.StationID
            ) AS weva on weva.StationID = se.StationID
            LEFT OUTER JOIN 
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID	and " + SqlHelper.FlagIsSet("a1.ExamForm", ":executeVerbal") + @" 
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:VoiceExamGlobalIds)   
					and coalesce(sea.IsPreparation, 0) = 0
					{2} {9}
                GROUP BY se.StationID
            ) AS eva on eva.StationID = se.StationID
            LEFT OUTER JOIN
            (
                SELECT cast(SUM(sea.PlacesCount) as integer) AS PlacesCount,
                        count(distinct CAST(sea.AuditoriumID AS VARCHAR(38))) AS AuditoryCount, 
                        se.StationID
                FROM rbd_StationExamAuditory sea 
                    INNER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID	and " + SqlHelper.FlagIsSet("a1.ExamForm", ":preparationVerbal") + @" 
                    JOIN  rbd_StationsExams se ON sea.StationsExamsID = se.StationsExamsID
                WHERE a1.DeleteType = 0 AND se.ExamGlobalID in (:VoiceExamGlobalIds)   
					and sea.IsPreparation = 1
					 {9}
                GROUP BY se.StationID
            ) AS pva on pva.StationID = se.StationID
            left JOIN
            (
               select pes.StationsExamsID, pes.ExamGlobalID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) as tmp_AppliedParticipantsCount
               from rbd_ParticipantsExamsOnStation pes {3}
               group by pes.StationsExamsID, pes.ExamGlobalID
            ) pes on se.StationsExamsID = pes.StationsExamsID AND se.ExamGlobalID = pes.ExamGlobalID
            Left JOIN
            (
               select pes.StationsExamsID, pes.ExamGlobalID, COUNT(CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) as tmp_AppliedParticipantsCount
               from rbd_ParticipantsExamsOnStation pes
               group by pes.StationsExamsID, pes.ExamGlobalID
            ) pesTotal on se.StationsExamsID = pesTotal.StationsExamsID AND se.ExamGlobalID = pesTotal.ExamGlobalID
            LEFT outer JOIN 
            (
				SELECT se.StationID,
						CAST(T.PlacesCount -
						COUNT(DISTINCT CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) AS int) AS PlacesNeeded, 
						se.ExamGlobalID
				FROM rbd_ParticipantsExamsOnStation pes
                {7}
				JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                join rbd_Stations s on s.StationID = se.StationID
                {4}
                {5}
				LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
				LEFT outer join(
					SELECT SUM(COALESCE(sea.PlacesCount, 0)) as PlacesCount,
							se.StationsExamsID, se.ExamGlobalID
                FROM rbd_StationsExams se
						LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
						LEFT OUTER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID AND a1.DeleteType = 0
					WHERE se.ExamGlobalID in (:ExamGlobalID) {11}
					GROUP BY se.StationsExamsID,  se.ExamGlobalID
				) T ON pes.StationsExamsID = T.StationsExamsID
				WHERE se.ExamGlobalID in (:ExamGlobalID)
				GROUP BY se.StationID, se.ExamGlobalID, T.PlacesCount
            ) as need ON need.StationID = s.StationID AND need.ExamGlobalID=se.ExamGlobalID AND need.PlacesNeeded < 0
            LEFT outer JOIN 
            (
				SELECT  se.StationID, 
						CAST(T.PlacesCount -
						COUNT(DISTINCT CAST(pes.ParticipantsExamsOnStationID AS varchar(38))) AS int) AS PlacesTooMatch, 
						se.ExamGlobalID
				FROM rbd_ParticipantsExamsOnStation pes
                {7}
				JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                join rbd_Stations s on s.StationID = se.StationID
                {4}
                {5}
				LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
				LEFT outer join(
					SELECT SUM(COALESCE(sea.PlacesCount, 0)) PlacesCount,
							se.StationsExamsID, se.ExamGlobalID
					FROM rbd_StationsExams se 
						LEFT OUTER JOIN rbd_StationExamAuditory sea ON sea.StationsExamsID = se.StationsExamsID
						LEFT OUTER JOIN rbd_Auditoriums a1 ON sea.AuditoriumID = a1.AuditoriumID AND a1.DeleteType = 0
					WHERE se.ExamGlobalID in (:ExamGlobalID) {11}
					GROUP BY se.StationsExamsID,  se.ExamGlobalID
				) T ON pes.StationsExamsID = T.StationsExamsID
				WHERE se.ExamGlobalID in (:ExamGlobalID)
				GROUP BY se.StationID, se.ExamGlobalID, T.PlacesCount
            ) as TooMatch ON TooMatch.StationID = s.StationID AND TooMatch.ExamGlobalID=se.ExamGlobalID  AND TooMatch.PlacesTooMatch > 0
            LEFT OUTER JOIN 
            (
                  SELECT DISTINCT u.StationID FROM (
                  SELECT    se.StationID
                  FROM      orl_ParticipantsExamPStation peps
                  JOIN      rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE   ex1.ExamDate = :examDate and  peps.StationsExamsID = se.StationsExamsID
                 
                  union all
                    
	              SELECT    se.StationID
                  FROM      rbd_ParticipantsExamPStation peps
                  JOIN  rbd_StationsExams se ON peps.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE   ex1.ExamDate = :examDate and  peps.StationsExamsID = se.StationsExamsID
                 
                  union all
                 
                  SELECT    se.StationID
                  FROM      rbd_StationWorkerOnExam sub_se
                  JOIN  rbd_StationsExams se ON sub_se.StationsExamsID = se.StationsExamsID
                  left join dat_Exams ex1 on se.ExamGlobalID = ex1.ExamGlobalID
                  WHERE  ex1.ExamDate = :examDate and sub_se.StationExamAuditoryID IS NOT NULL
                            AND sub_se.StationsExamsID = se.StationsExamsID
                ) u) as t ON t.StationID = s.StationID
             {4} {5}
                
            WHERE ex.ExamDate = :examDate AND se.ExamGlobalID in (:ExamGlobalID) {6}";

            // GROUP BY turns several lab auditoriums into one row per station. Deleted auditoriums
            // are excluded, so a station whose only lab is deleted is not returned.
            StationsWithLab = @"SELECT s.StationID
            FROM rbd_Stations s
            JOIN rbd_Auditoriums a ON a.StationID = s.StationID
            WHERE s.DeleteType = 0
	            AND a.DeleteType = 0
	            AND a.IsLab = 1
                {0} {1}
            GROUP BY s.StationID";

            // Only non-deleted stations matching the SqlHelper flag condition on s.ExamForm with
            // :verbalForm are returned. The a, a1 and a3 subqueries count non-bad places in
            // execute-verbal auditoriums of place type :placeVerbal, in prepare-verbal
            // auditoriums, and in auditoriums with neither the Voice nor the Preparation form. {5}
            // is inserted after the Volume column and again in the GROUP BY, so it must be a
            // comma-led column list valid in both places. The se subquery attaches the station's
            // exams on :ExamDate, and the left join keeps stations without any. tmp_HasWorker is 1
            // when any worker-on-exam row exists for that station exam. IsStationLocked is 1 when
            // there is seating or LockOnStation = 1. tmp_Technologies sums the set property types
            // 1 and 2, giving 0 to 3. Example: both set gives 3. Worker and lock joins can repeat
            // rows, and the outer GROUP BY collapses them.
            VerbalStationsToExam =
                @"SELECT	Distinct	
                s.StationID,
                s.StationCode,
                s.StationName,
                s.StationAddress,                
                s.StationFlags,
                a.Volume as ExecuteVerbalPlaceCount,
                a1.Volume as PrepareVerbalVolume,
                a3.Volume as WrittenVolume,se.StationsExamsID as tmp_StationExam,	
                se.ExamGlobalID as tmp_ExamGlobalId,
                se.PlacesCount AS tmp_PlacesCount,  
                CASE WHEN sws.StationId IS NULL THEN 0
					ELSE 1 end as tmp_HasWorker,
                CASE WHEN lock.StationsExamsID IS NULL THEN 0
					ELSE 1 end as IsStationLocked,

                COALESCE((SELECT CAST(SUM(p.PropertyType) as INTEGER)
	                FROM rbd_StationsExamsProperties p 
	                WHERE p.StationsExamsID = se.StationsExamsID
                        AND p.PropertyType IN (1, 2)
		                AND p.PropertyValue = '1'), 0) as tmp_Technologies

            FROM rbd_Stations s
	            LEFT OUTER JOIN
	            ( 
					SELECT a.StationID, --a.VideoControl, a.LimitPotencial, 
                        COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
					FROM rbd_Auditoriums a
					JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0 and p.PlaceType = :placeVerbal
					WHERE a.DeleteType = 0 AND p.IsBad = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":executeVerbal") + @" {2} {6}
					GROUP BY a.StationID-- ,a.VideoControl , a.LimitPotencial, 
                        {5}
				) a ON s.StationID = a.StationID 
                LEFT OUTER JOIN
	            ( 
					SELECT a.StationID, --a.LimitPotencial, a.VideoControl,
                        COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
					FROM rbd_Auditoriums a
					JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
					WHERE a.DeleteType = 0 AND p.IsBad = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":preparationVerbal") + @" {2} {6}
					GROUP BY a.StationID--, a1.LimitPotencial, a1.VideoControl 
                        {5}
				) a1 ON s.StationID = a1.StationID 
                LEFT OUTER JOIN
	            ( 
					SELECT a.StationID, --a.LimitPotencial, a.VideoControl,
                        COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
					FROM rbd_Auditoriums a
					JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
					WHERE a.DeleteType = 0 AND p.IsBad = 0 and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Voice) + " and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Preparation) + @" {2} {6}
					GROUP BY a.StationID--, a1.LimitPotencial, a1.VideoControl 
                        {5}
				) a3 ON s.StationID = a3.StationID 
                left outer join rbd_Auditoriums a2 ON s.StationID = a2.StationID
                 LEFT OUTER JOIN 
				(
					SELECT 
							se.StationID,
							se.StationsExamsID,
							se.ExamGlobalID,
							se.PlacesCount,
							ex.ExamDate
					FROM rbd_StationsExams se
					JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID 
                    where ex.ExamDate = :ExamDate
                ) se ON se.StationID = s.StationID AND se.ExamDate = :ExamDate
                
                LEFT OUTER JOIN rbd_StationWorkerOnExam sws ON se.StationsExamsID = sws.StationsExamsID
                LEFT OUTER JOIN
                (
					SELECT peps.StationsExamsID 
					FROM rbd_ParticipantsExamPStation peps
						union all
					SELECT se.StationsExamsID
					from rbd_StationsExams se
					WHERE LockOnStation = 1
                ) AS lock ON lock.StationsExamsID = se.StationsExamsID
            WHERE s.DeleteType = 0 
                and " + SqlHelper.FlagIsSet("s.ExamForm", ":verbalForm") + @" {0} {1} {3} {4}  {7}  {8}
            GROUP BY 
                s.StationID, s.StationCode,s.StationName, se.PlacesCount, sws.StationId,s.StationAddress,se.StationsExamsID, se.ExamGlobalID, lock.StationsExamsID,a.Volume, a1.Volume, a3.Volume, s.StationFlags";

            // Same shape as the verbal query, but a counts all non-bad places and is grouped by
            // VideoControl and LimitPotencial. A station can therefore produce several rows, one
            // per combination. a1 counts the places in auditoriums with neither the Voice nor the
            // Preparation form. It is matched on the same VideoControl value, so each row's
            // WrittenVolume belongs to that video-control group. tmp_Technologies also includes
            // property type 4, so it ranges from 0 to 7. Example: types 1 and 4 set give 5. Format
            // items {0} to {4} and {6} are appended to the WHERE clause, and {5} must be a
            // comma-led column list, as in the verbal query.
            StationsToExam =
                @"SELECT		
                s.StationID,
                s.StationCode,
                s.StationName,
                s.StationAddress,
                s.StationFlags,
                a.Volume as Volume, 
                a1.Volume as WrittenVolume, se.StationsExamsID as tmp_StationExam,	
                se.ExamGlobalID as tmp_ExamGlobalId,
                se.PlacesCount AS tmp_PlacesCount,
                CASE WHEN sws.StationId IS NULL THEN 0
					ELSE 1 end as tmp_HasWorker,
                CASE WHEN lock.StationsExamsID IS NULL THEN 0
					ELSE 1 end as IsStationLocked,
                cast(a.VideoControl as int) as VideoControl,

                COALESCE((SELECT CAST(SUM(p.PropertyType) as INTEGER)
	                FROM rbd_StationsExamsProperties p 
	                WHERE p.StationsExamsID = se.StationsExamsID
                        AND p.PropertyType IN (1, 2, 4)
		                AND p.PropertyValue = '1'), 0) as tmp_Technologies

                FROM rbd_Stations s
	             LEFT OUTER JOIN
	            ( 
					SELECT a.StationID, a.VideoControl, a.LimitPotencial, 
                        COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
					FROM rbd_Auditoriums a
					JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
					WHERE a.DeleteType = 0 AND p.IsBad = 0
					GROUP BY a.StationID, a.VideoControl, a.LimitPotencial {5}
				) a ON s.StationID = a.StationID 
                LEFT OUTER JOIN
	            ( 
					SELECT a.StationID, a.VideoControl,
                        COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
					FROM rbd_Auditoriums a
					JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
					WHERE a.DeleteType = 0 
                        AND p.IsBad = 0 
                        and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Voice) + " and " + SqlHelper.FlagIsNotSet("a.ExamForm", ExamForm.Preparation) + @" GROUP BY a.StationID, a.VideoControl {5}
				) a1 ON s.StationID = a1.StationID and a.VideoControl = a1.VideoControl LEFT OUTER JOIN 
				(
					SELECT 
							se.StationID,
							se.StationsExamsID,
							se.ExamGlobalID,
							se.PlacesCount,
							ex.ExamDate
					FROM rbd_StationsExams se
					JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID 
                    where ex.ExamDate = :ExamDate
                ) se ON se.StationID = s.StationID AND se.ExamDate = :ExamDate
                
                LEFT OUTER JOIN rbd_StationWorkerOnExam sws ON se.StationsExamsID = sws.StationsExamsID
                LEFT OUTER JOIN
                (
					SELECT peps.StationsExamsID 
					FROM rbd_ParticipantsExamPStation peps
						union all
					SELECT se.StationsExamsID
					from rbd_StationsExams se
					WHERE LockOnStation = 1
                ) AS lock ON lock.StationsExamsID = se.StationsExamsID
            WHERE s.DeleteType = 0 
                     {0} {1} {2} {3} {4} {6} 
            GROUP BY 
                s.StationID, s.StationCode,s.StationName, se.PlacesCount, sws.StationId, a.VideoControl,s.StationAddress,se.StationsExamsID, se.ExamGlobalID, lock.StationsExamsID,a.Volume, a1.Volume, s.StationFlags";

            // {4} sits before se.PlacesCount in the select list, so it must be empty or end with a
            // comma. {5} is appended to the places join condition. The join to rbd_Places repeats
            // each station-exam row once per place, and the GROUP BY collapses the repeats back to
            // one row per exam and station. This also means a station without usable places is
            // left out. ParticipantCount comes from a pre-grouped subquery, so the place join does
            // not inflate it. Example: 25 participant rows for an exam at a station give 25. The
            // count is NULL when the station has no participants for that exam.
            StationsForCalculate =
                @" SELECT ex.ExamGlobalID,
                    s.StationID,
                    {4}                    
                    se.PlacesCount AS PlacesCount,
                    pe.cnt as ParticipantCount
        FROM rbd_Stations s
            JOIN rbd_Auditoriums a ON s.StationID = a.StationID AND a.DeleteType = 0
            JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0 {5}
            JOIN rbd_StationsExams se ON se.StationID = s.StationID
	        JOIN dat_Exams ex ON ex.ExamGlobalID = se.ExamGlobalID 
	        LEFT OUTER JOIN  
	        (
		        SELECT COUNT(pe.region) AS cnt, 
				        ex.ExamGlobalID, se.StationID
		        from
			        rbd_ParticipantsExamsOnStation pe
		        JOIN rbd_StationsExams se ON se.StationsExamsID = pe.StationsExamsID
		        JOIN dat_Exams ex ON ex.ExamGlobalID = pe.ExamGlobalID 		
		        GROUP BY ex.ExamGlobalID, se.StationID
            ) AS pe ON pe.ExamGlobalID = ex.ExamGlobalID AND pe.StationID = s.StationID
        WHERE s.DeleteType = 0 AND ex.ExamDate = :ExamDate {0} {1} {2} {3}
        GROUP BY ex.ExamGlobalID,s.StationID,se.PlacesCount, pe.cnt";
        }
    }
}
