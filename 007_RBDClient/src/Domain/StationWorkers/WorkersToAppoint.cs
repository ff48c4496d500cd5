/*
 * Builds the SQL that lists station workers for appointment on one exam date. Each row carries the
 * worker's school, home station, planned attachment, any appointment on that date's exams, subject
 * and certificate status. The constructor stores the filters, and BeforeGetQuery turns each filter
 * into a text fragment for a numbered placeholder in Query. The properties marked Parameter supply
 * the values that those fragments and the date subquery refer to by name. Subjects, certificates
 * and exam appointments are joined without grouping, so one worker can come back as several rows,
 * for example one per subject code.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    //Получение списка работников аудиторий для назначения
    public class WorkersToAppoint : ReportBaseQuery<WorkersAppointmentDtoEntity>
    {
        /// <summary>
        /// Exam date kept as text in year.month.day form and matched against e.ExamDate in the
        /// appointment subquery.
        /// </summary>
        private string examDate;
        /// <summary>
        /// Filter on sw.GovernmentID, taken from the msuIds argument; the condition is requested
        /// only when the array is non-empty.
        /// </summary>
        private Guid[] governmentID;
        private Guid[] areaID;
        private int[] subjects;
        /// <summary>
        /// Decides whether the subject filter keeps or drops the workers linked to the listed
        /// subjects.
        /// </summary>
        private WorkerSpecializationType workerSpecialization;
        private bool showOnlyNeedPosition;
        private WorkerPositionCode positionCode;
        private bool showOnlyAttached;
        private bool showTypeAll;
        private bool onlyWithCertificate;
        private bool onlyGveWorkers;

        public WorkersToAppoint(Guid[] msuIds,
            Guid[] areaIds,
            int[] subjects,
            WorkerPositionCode positionCode,
            bool showOnlyNeedPosition,
            bool showOnlyAttached, bool showTypeAll,
            bool onlyWithCertificate,
            bool onlyGveWorkers,
            DateTime examDate,
            WorkerSpecializationType workerSpecialization
            )
        {

            // The fixed format gives a four-digit year, then a two-digit month and day, separated
            // by dots.
            ExamDate = examDate.ToString("yyyy.MM.dd");
            GovernmentID = msuIds;
            AreaID = areaIds;
            Subjects = subjects;
            PositionCode = positionCode;
            ShowOnlyNeedPosition = showOnlyNeedPosition;
            ShowOnlyAttached = showOnlyAttached;
            ShowTypeAll = showTypeAll;
            OnlyWithCertificate = onlyWithCertificate;
            OnlyGveWorkers = onlyGveWorkers;
            WorkerSpecialization = workerSpecialization;
        }




        protected override string Query
        {
            get
            {
                // Placeholders {0} to {6} and {8} sit in the WHERE clause, while {7} comes before
                // it so that an extra join can be inserted. swe is limited to the exam date inside
                // its own subquery, so the LEFT JOIN still keeps workers with no appointment that
                // day.
                return
                    @"SELECT 
                    s.SchoolID,
                    COALESCE(sw.NotSchoolJob, '') as NotSchoolJob,
                    s.SchoolCode,
                    s.ShortName as ShortName,            
                     sw.DocumentSeries,
                     sw.DocumentNumber,
                     sw.DocumentTypeCode,
                     st.StationCode tmp_StationOnBase,
                     sw.StationWorkerID,
                     sw.Surname,
                     sw.Name,
                     sw.SecondName,
                     sw.GovernmentID,
                     sw.WorkerPositionID as PositionCode,
                     stPlan.StationCode as tmp_AttachOnStation,
                     stPlan.StationID as tmp_AttachOnStationId,
                     swe.StationCode as tmp_StationCodeOnExam,
                    swe.ExamGlobalID AS tmp_AppoinOnExam,
                    sws.SubjectCode AS tmp_Subject,
                    swe.SWorkerPositionID PositionOnExam,
			        swe.SWorkerRoleName AS OrganizationRoleName,
                    cs.CertificateStatusName
                FROM rbd_StationWorkers sw
                LEFT JOIN rbd_StationWorkersSubjects sws ON sw.StationWorkerID = sws.StationWorkerID
                LEFT JOIN rbd_Schools s ON sw.SchoolID = s.SchoolID and s.DeleteType = 0
                LEFT JOIN rbd_Stations st ON s.SchoolID = st.SchoolFK and st.DeleteType = 0
                LEFT JOIN rbd_StationWorkerOnStation ss ON ss.StationWorkerId = sw.StationWorkerID AND ss.WorkerType = 0
                LEFT JOIN rbd_Stations stPlan ON stPlan.StationID = ss.StationId and stPlan.DeleteType = 0
                LEFT JOIN rbd_CertificatesIssued ci ON sw.StationWorkerID = ci.StationWorkerID
                LEFT JOIN rbdc_CertificateStatuses cs ON ci.CertificateStatusID = cs.CertificateStatusID
                LEFT JOIN
	            (
		             SELECT swe.SWorkerPositionID, swe.StationWorkerId, s.StationCode, se.ExamGlobalID, swe.OrganizationRolesID, rol.SWorkerRoleName
		            from
			            rbd_StationWorkerOnExam swe
		            JOIN rbd_StationsExams se ON se.StationsExamsID = swe.StationsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    JOIN rbd_Stations s ON s.StationID = swe.StationId
                    LEFT JOIN rbdc_SWorkerRoles rol ON swe.SWorkerRoleID = rol.SWorkerRoleID
		            WHERE e.ExamDate = :ExamDate and s.DeleteType = 0
	            ) swe ON swe.StationWorkerId = sw.StationWorkerID 
                {7}
                where sw.DeleteType = 0 
                    {0} {1} {2} {3} {4} {5} {6} {8}
                ORDER BY s.SchoolCode desc, NotSchoolJob,  sw.Surname ";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The array arguments must not be null, because Length is read here; each filter is
            // requested only for a non-empty array.
            SetStrParam(0, GovernmentID.Length > 0, " and sw.GovernmentID in (:GovernmentID) ");
            SetStrParam(1, AreaID.Length > 0, " and s.AreaFK in (:AreaID)");
            // The subject filter uses EXISTS against the subject table rather than the joined sws
            // rows. Every row of a matching worker therefore stays, and Exclude drops the worker
            // entirely, not just the row for the excluded subject.
            SetStrParam(2, Subjects.Length > 0, SubjectsFilter(WorkerSpecialization));
            SetStrParam(3, ShowOnlyNeedPosition, " and sw.WorkerPositionID =:PositionCode");
            // ss is joined only for WorkerType 0, so this keeps workers attached to a planned
            // station of that type.
            SetStrParam(4, ShowOnlyAttached, " and ss.StationWorkerId is not null ");
            // Unlike the other slots, this one is given text for both outcomes. The empty string
            // goes with ShowTypeAll set; the other text limits the list to workers with no station
            // code on that date's exams.
            SetStrParam(5, ShowTypeAll, string.Empty, " and swe.StationCode is null");
            SetStrParam(6, OnlyWithCertificate, " and ci.StationWorkerID is not null ");
            // The join and its condition are set together because {8} uses the alias swGve that
            // only {7} introduces. The join is an inner JOIN, so workers without a property row of
            // type PropCodeGve drop out even before the value check.
            if (OnlyGveWorkers)
            {
                SetStrParam(7, @"JOIN rbd_StationWorkerProperties swGve ON sw.StationWorkerID = swGve.StationWorkerId and swGve.PropertyType = :PropCodeGve ");
                SetStrParam(8, @" and swGve.PropertyValue = '1' ");
            }
        }

        [Parameter]
        public string ExamDate
        {
            get { return examDate; }
            private set { examDate = value; }
        }

        [Parameter]
        public Guid[] GovernmentID
        {
            get { return governmentID; }
            private set { governmentID = value; }
        }

        [Parameter]
        public Guid[] AreaID
        {
            get { return areaID; }
            private set { areaID = value; }
        }

        [Parameter]
        public int[] Subjects
        {
            get { return subjects; }
            private set { subjects = value; }
        }

        /// <summary>
        /// Not a Parameter; it only shapes the SQL text through SubjectsFilter.
        /// </summary>
        public WorkerSpecializationType WorkerSpecialization
        {
            get { return workerSpecialization; }
            private set { workerSpecialization = value; }
        }

        public bool ShowOnlyNeedPosition
        {
            get { return showOnlyNeedPosition; }
            private set { showOnlyNeedPosition = value; }
        }

        [Parameter]
        public WorkerPositionCode PositionCode
        {
            get { return positionCode; }
            private set { positionCode = value; }
        }

        public bool ShowOnlyAttached
        {
            get { return showOnlyAttached; }
            private set { showOnlyAttached = value; }
        }

        public bool ShowTypeAll
        {
            get { return showTypeAll; }
            private set { showTypeAll = value; }
        }

        /// <summary>
        /// Только сотрудники, имеющие свидетельство
        /// </summary>
        public bool OnlyWithCertificate
        {
            get { return onlyWithCertificate; }
            private set { onlyWithCertificate = value; }
        }

        /// <summary>
        /// Только сотрудники ГВЭ
        /// </summary>
        public bool OnlyGveWorkers
        {
            get { return onlyGveWorkers; }
            private set { onlyGveWorkers = value; }
        }

        /// <summary>
        /// Fixed value bound to :PropCodeGve in the GVE join.
        /// </summary>
        [Parameter]   
        public int PropCodeGve
        {
            get { return 2; }
        }

        /// <summary>
        /// Returns "AND EXISTS(...)" for every specialization type except Exclude, which yields
        /// "AND NOT EXISTS(...)". The inner alias sws hides the outer join's sws, so only the
        /// subquery's rows are tested against :Subjects.
        /// </summary>
        public string SubjectsFilter(WorkerSpecializationType specType)
        {
            return
                string.Format(
                    @"AND {0} EXISTS(SELECT *
				FROM rbd_StationWorkersSubjects sws
				WHERE sws.StationWorkerID = sw.StationWorkerID
					AND sws.SubjectCode IN (:Subjects))",
                    specType == WorkerSpecializationType.Exclude ? "NOT" : string.Empty);
            
        }
    }
}
