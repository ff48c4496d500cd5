/*
 * Builds the SQL for a per-station report on a given exam. For each non-deleted station holding
 * the exam, it counts appointed participants, preparation and execution auditoriums with their
 * place totals, and staff by role or position. The constructor fixes the role and position ids and
 * the two filter ids. BeforeGetQuery puts the optional government and area conditions into the {0}
 * and {1} slots of Query. The [Parameter] properties supply the values for its named placeholders.
 */
using System;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Reporting.ReportQueries
{
    public class FillVerbalAuditoriumWorkersControlReportQuery : ReportBaseQuery<FillVerbalAuditoriumWorkersControlItem>
    {
        /// <summary>
        /// PrepareOrganizer and AuthorizedGek are both 5, and PcOperator and TechnicalSpecialist
        /// are both 7, yet they do not clash. The first of each pair is matched against
        /// SWorkerRoleID and the second against SWorkerPositionID.
        /// </summary>
        public FillVerbalAuditoriumWorkersControlReportQuery(int exam, Guid  govId, Guid areaId)
        {
            AreaId = areaId;
            ExamId = exam;
            GovernmentId = govId;
            VerbalType = 1;
            PrepareOrganizer = 5;
            ExecuteOrganizer = 6;
            PcOperator = 7;
            AuthorizedGek = 5;
            TechnicalSpecialist = 7;
        }

        /// <summary>
        /// The condition given for each slot is whether the id is non-empty. Passing Guid.Empty for
        /// govId or areaId therefore means the report is not narrowed by that id.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentId != Guid.Empty , @" and s.GovernmentID = :GovernmentId ");
            SetStrParam(1, AreaId !=Guid.Empty, @" and s.AreaID = :AreaId ");
        }

        protected override string Query
        {
            get
            {
                // Returns one row per rbd_StationsExams entry for ExamId, and each count is a
                // correlated subquery on that entry. Ids are cast to VARCHAR(38) before
                // COUNT(DISTINCT), so each id counts once however many rows link it. Rows with
                // IsPreparation NULL satisfy neither = 1 nor != 1, so they fall into neither
                // auditorium group. PrepareAuditoriumVolume is NULL when a station has no
                // preparation auditoriums, while ExecuteAuditoriumVolume uses coalesce and gives
                // 0.
                return @"SELECT
                        s.StationID StationID,    
                        s.StationCode StationCode,
		                s.StationName StationName,
		                (
			                SELECT COUNT(DISTINCT CAST(pes.ParticipantsExamsID AS VARCHAR(38))) 			
			                FROM rbd_ParticipantsExamsOnStation pes
			                WHERE pes.StationsExamsID = se.StationsExamsID
		                ) As AppointmetOfParticipants,
		                (
			                SELECT COUNT(DISTINCT CAST(sea.AuditoriumID AS VARCHAR(38))) 			
			                FROM rbd_StationExamAuditory sea 
			                WHERE sea.StationsExamsID = se.StationsExamsID
			                and sea.IsPreparation = 1
		                ) AS PrepareAuditoriumCount,
		                (
			                SELECT sum(sea.PlacesCount) 			
			                FROM rbd_StationExamAuditory sea 
			                WHERE sea.StationsExamsID = se.StationsExamsID
			                and sea.IsPreparation = 1
		                ) AS PrepareAuditoriumVolume,
		                (
			                SELECT COUNT(DISTINCT CAST(sea.AuditoriumID AS VARCHAR(38))) 			
			                FROM rbd_StationExamAuditory sea 
			                WHERE sea.StationsExamsID = se.StationsExamsID
			                and sea.IsPreparation != 1
		                ) AS ExecuteAuditoriumCount,
		                (
			                SELECT coalesce(sum(sea.PlacesCount), 0)
			                FROM rbd_StationExamAuditory sea 
			                WHERE sea.StationsExamsID = se.StationsExamsID
			                and sea.IsPreparation != 1
		                ) AS ExecuteAuditoriumVolume,                        
                        (
			                select COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) 
			                from rbd_StationWorkerOnExam swe			
			                where swe.StationsExamsID = se.StationsExamsID			  
			                  and swe.SWorkerRoleID = :PrepareOrganizer
                        ) as OrganizerInPrepareAuditorium,
                        (
			                select COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) 
			                from rbd_StationWorkerOnExam swe			
			                where swe.StationsExamsID = se.StationsExamsID			  
			                  and swe.SWorkerRoleID = :ExecuteOrganizer
                        ) as OrganizerInVoiceAuditorium,
                        (
        	                select COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) 
			                from rbd_StationWorkerOnExam swe			
			                where swe.StationsExamsID = se.StationsExamsID
			                  and swe.SWorkerRoleID = :PcOperator
                        ) as OperatorPcInVoiceAuditorium,
                        (
        	                select COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) 
			                from rbd_StationWorkerOnExam swe			
			                where swe.StationsExamsID = se.StationsExamsID
			                  and swe.SWorkerPositionID = :AuthorizedGek
                        ) as AuthorizedGek,        
                        (
        	                select COUNT(DISTINCT CAST(swe.StationWorkerId AS VARCHAR(38))) 
			                from rbd_StationWorkerOnExam swe			
			                where swe.StationsExamsID = se.StationsExamsID
			                  and swe.SWorkerPositionID = :TechnicalSpecialist
                        ) as TechnicalSpecialist

                    from rbd_StationsExams se
                    join  rbd_Stations s on se.StationID = s.StationID
                    --inner join rbd_Governments g on g.GovernmentID = s.GovernmentID 
                    --inner join rbd_Areas a on a.AreaID = s.AreaID
                    WHERE s.DeleteType = 0 
                        and se.ExamGlobalId = :ExamId {0} {1}
            ";
            }
        }

        /// <summary>
        /// These properties have private setters, so their values are fixed once the constructor
        /// runs. ExamId, the role and position ids, GovernmentId and AreaId match same-named
        /// placeholders in Query and its filter fragments.
        /// </summary>
        [Parameter]
        public int ExecuteOrganizer {get; private set;}

        [Parameter]
        public int PrepareOrganizer { get; private set; }

        [Parameter]
        public int PcOperator { get; private set; }

        [Parameter]
        public int AuthorizedGek { get; private set; }

        [Parameter]
        public int TechnicalSpecialist { get; private set; }

        [Parameter]
        public int ExamId { get; private set; }

        [Parameter]
        public int VerbalType { get; private set; }

        [Parameter]
        public Guid GovernmentId { get; private set; }

        [Parameter]
        public Guid AreaId { get; private set; }
    }
}
