/*
 * Builds the station list for exam appointment planning. The constructor copies the planning
 * filters, the Query property picks one of two SQL texts depending on verbal mode, and
 * BeforeGetQuery fills the numbered {n} slots of that text with filter fragments. Properties
 * marked [Parameter] have the same names as the :Name markers in the SQL. Each row describes a
 * station, its place counts, its appointment on the chosen date if any, whether a worker is
 * assigned, and whether the appointment is locked.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.PPEAppointmentControls;

namespace RBD.Client.Domain.Stations
{
    public class StationExamAppointmentsQuery : ReportBaseQuery<StationAppointmentEntity>
    {
        private bool videoControlOnly;
        private bool onlyStationsWithLab;
        private bool appointedOnly;
        private bool limitAuditoriumsOnly;
        private bool isVerbalExam;
        private Guid[] governmentIds;
        private Guid[] areaIds;
        private string examDate;

        /// <summary>
        /// Government, area, date and verbal mode come from the exam filter, and the auditorium
        /// options from the station filter. Every setter is private, so these values cannot be
        /// changed after construction.
        /// </summary>
        public StationExamAppointmentsQuery(
            IExamMainControl examFilter, IPPEAppointmentParamsControl stationFilter)
        {
            GovernmentIds = examFilter.Governments;
            AreaIds = examFilter.Areas;      
            LimitAuditoriumsOnly = stationFilter.LimitAuditoriumsOnly;
            IsVerbalExam = examFilter.IsVerbalExam;
            AppointedOnly = stationFilter.OnlyAppoint;
            OnlyStationsWithLab = stationFilter.OnlyStationsWithLab;
            VideoControlOnly = stationFilter.VideoControlOnly;
            // The date is formatted as year, month and day joined by literal dots, to be compared
            // with ex.ExamDate. A missing date becomes an empty string.
            ExamDate = examFilter.ExamDate.HasValue
                       ? examFilter.ExamDate.Value.ToString("yyyy.MM.dd")
                       : "";
        }

        protected override string Query
        {
            // Verbal exams use VerbalQuery, which counts execution and preparation places
            // separately; all other exams use OriginalQuery. Both texts share the slots filled in
            // BeforeGetQuery, but only VerbalQuery has slots {7} and {8}.
            get { return IsVerbalExam ? VerbalQuery : OriginalQuery; }
        }

        /// <summary>
        /// Subquery a counts usable places (IsBad = 0) in non-deleted auditoriums per station,
        /// split by LimitPotencial and VideoControl. A station with both limited and ordinary
        /// auditoriums can therefore yield one row per combination. Subquery lock combines
        /// seated-participant rows and LockOnStation = 1 rows with UNION ALL, so it can match one
        /// appointment several times. The final GROUP BY folds those copies into one row.
        /// </summary>
        private static readonly string OriginalQuery =
                     @"SELECT		
                            s.StationID,
                            s.StationCode,
                            s.StationName,
                            s.StationAddress,
                            a.Volume as Volume, se.StationsExamsID as tmp_StationExam,	
                            se.ExamGlobalID as tmp_ExamGlobalId,
                            se.PlacesCount AS tmp_PlacesCount,
                            CASE WHEN sws.StationId IS NULL THEN 0
					            ELSE 1 end as tmp_HasWorker,
                            CASE WHEN lock.StationsExamsID IS NULL THEN 0
					            ELSE 1 end as IsStationLocked,
                            cast(a.VideoControl as int) as VideoControl
                        FROM rbd_Stations s
	                    LEFT OUTER JOIN
	                    ( 
				         SELECT a.StationID, a.LimitPotencial, a.VideoControl,
                                COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
				        FROM rbd_Auditoriums a
				        JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
				        WHERE a.DeleteType = 0 AND p.IsBad = 0
				        GROUP BY a.StationID, a.LimitPotencial, a.VideoControl {5}
				        ) a ON s.StationID = a.StationID LEFT OUTER JOIN 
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
                            s.StationID, s.StationCode,s.StationName, se.PlacesCount, sws.StationId, a.VideoControl,s.StationAddress,se.StationsExamsID, se.ExamGlobalID, lock.StationsExamsID,a.Volume";


        /// <summary>
        /// Subquery a counts places of type :PlaceVerbal in auditoriums passing the :VerbalForm
        /// check, and a1 counts usable places in auditoriums passing the :PreparationVerbal check.
        /// Slots {2} and {6} filter inside these subqueries. The a2 join lets {7} and {8} require a
        /// matching auditorium, and the row copies it creates are removed by DISTINCT and GROUP BY.
        /// </summary>
        private static readonly string VerbalQuery = 
                    @"SELECT	Distinct	
                            s.StationID,
                            s.StationCode,
                            s.StationName,
                            s.StationAddress,                
                            a.Volume as ExecuteVerbalPlaceCount,
                            a1.Volume as PrepareVerbalVolume, se.StationsExamsID as tmp_StationExam,	
                            se.ExamGlobalID as tmp_ExamGlobalId,
                            se.PlacesCount AS tmp_PlacesCount,  
                            CASE WHEN sws.StationId IS NULL THEN 0
					            ELSE 1 end as tmp_HasWorker,
                            CASE WHEN lock.StationsExamsID IS NULL THEN 0
					            ELSE 1 end as IsStationLocked
                        FROM rbd_Stations s
	                    LEFT OUTER JOIN
	                    ( 
				         SELECT a.StationID, --a.VideoControl, a.LimitPotencial, 
                                COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
				        FROM rbd_Auditoriums a
				        JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0 and p.PlaceType = :PlaceVerbal
				        WHERE a.DeleteType = 0 AND p.IsBad = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":VerbalForm") + @" {2} {6}
				        GROUP BY a.StationID-- ,a.VideoControl , a.LimitPotencial, 
                                {5}
				        ) a ON s.StationID = a.StationID 
                        LEFT OUTER JOIN
	                    ( 
				         SELECT a.StationID, --a.LimitPotencial, a.VideoControl,
                                COUNT (CAST(p.PlacesID AS VARCHAR(38))) AS Volume {5}
				        FROM rbd_Auditoriums a
				        JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
				        WHERE a.DeleteType = 0 AND p.IsBad = 0 and " + SqlHelper.FlagIsSet("a.ExamForm", ":PreparationVerbal") + @" {6}
				        GROUP BY a.StationID--, a1.LimitPotencial, a1.VideoControl 
                                {5}
				        ) a1 ON s.StationID = a1.StationID 
                        left outer join rbd_Auditoriums a2 ON s.StationID = a2.StationID LEFT OUTER JOIN 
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
                            and " + SqlHelper.FlagIsSet("s.ExamForm", ":VerbalForm") + @" {0} {1} {3} {4}  {7}  {8}
                        GROUP BY 
                            s.StationID, s.StationCode,s.StationName, se.PlacesCount, sws.StationId,s.StationAddress,se.StationsExamsID, se.ExamGlobalID, lock.StationsExamsID,a.Volume, a1.Volume";

        public bool VideoControlOnly
        {
            get { return videoControlOnly; }
            private set { videoControlOnly = value; }
        }

        public bool OnlyStationsWithLab
        {
            get { return onlyStationsWithLab; }
            private set { onlyStationsWithLab = value; }
        }

        public bool AppointedOnly
        {
            get { return appointedOnly; }
            private set { appointedOnly = value; }
        }

        public bool LimitAuditoriumsOnly
        {
            get { return limitAuditoriumsOnly; }
            private set { limitAuditoriumsOnly = value; }
        }

        public bool IsVerbalExam
        {
            get { return isVerbalExam; }
            private set { isVerbalExam = value; }
        }

        [Parameter]
        public Guid[] GovernmentIds
        {
            get { return governmentIds; }
            private set { governmentIds = value; }
        }

        [Parameter]
        public Guid[] AreaIds
        {
            get { return areaIds; }
            private set { areaIds = value; }
        }

        [Parameter]
        public int PlaceVerbal
        {
            // Constant bound to :PlaceVerbal and compared with p.PlaceType in the verbal execution
            // count.
            get { return 1; }
        }

        [Parameter]
        public int PreparationVerbal
        {
            // Constant bound to :PreparationVerbal in the auditorium check of subquery a1.
            get { return 4; }
        }

        [Parameter]
        public int VerbalForm
        {
            // Constant bound to :VerbalForm, checked against both auditorium and station ExamForm.
            get { return 2; }
        }

        [Parameter]
        public string ExamDate
        {
            get { return examDate; }
            private set { examDate = value; }
        }

        protected override void BeforeGetQuery()
        {
            // Slot n pairs with the {n} marker in whichever text Query returns, so indexes here
            // and markers in both texts must change together. An empty array adds no government or
            // area restriction.
            SetStrParam(0, (GovernmentIds.Length > 0),
                " and s.GovernmentID in (:GovernmentIds)");
            SetStrParam(1, (AreaIds.Length > 0),
                " and s.AreaID in (:AreaIds) ");

            // Slots 2 and 8 make a three-way choice. With LimitAuditoriumsOnly, only
            // LimitPotencial = 1 auditoriums are used. Otherwise verbal exams keep only
            // LimitPotencial = 0, and non-verbal exams get no LimitPotencial filter.
            if (LimitAuditoriumsOnly)
            {
                SetStrParam(2, true, " and a.LimitPotencial = 1 ");
            }
            else
            {
                SetStrParam(2, IsVerbalExam, " and a.LimitPotencial = 0 ");
            }

            // Because se holds only appointments on the chosen date, a non-null se.StationID keeps
            // only stations appointed to an exam that day.
            SetStrParam(3, AppointedOnly, " and se.StationID is not null");
            SetStrParam(4, OnlyStationsWithLab, " and a.IsLab = 1 ");
            // Slot 5 adds a.IsLab to the select list and GROUP BY of the auditorium subqueries.
            // Without it, the a.IsLab = 1 test from slot 4 would name a column the subquery does
            // not return.
            SetStrParam(5, OnlyStationsWithLab, ", a.IsLab ");
            SetStrParam(6, VideoControlOnly, " and a.VideoControl = 1 ");
            // In OriginalQuery, slot 6 tests VideoControl as returned by subquery a. In
            // VerbalQuery, slot 6 sits inside subqueries a and a1, and slot 7 tests the
            // auditoriums joined as a2.
            SetStrParam(7, VideoControlOnly, " and a2.VideoControl = 1 ");
            if (LimitAuditoriumsOnly)
            {
                // This is the same choice as slot 2, applied to a2.
                SetStrParam(8, true, " and a2.LimitPotencial = 1 ");
            }
            else
            {
                SetStrParam(8, IsVerbalExam, " and a2.LimitPotencial = 0 ");
            }
        }
    }
}
