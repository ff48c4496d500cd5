/*
 * Report query that counts distinct participants per global exam, and optionally per exam format
 * code, for a given set of exams. Deleted participants and schools are skipped, as are
 * participants whose lock status for that exam equals LockStatus. BeforeGetQuery fills
 * placeholders {0} to {6} of the SQL template with optional fragments. Properties marked Parameter
 * feed the named parameters.
 */
using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.Private.Queryes;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Each result row maps to ExamsParticipantCount through ReportBaseQuery.
    /// </summary>
    public class ParticipantExamsForCalculate : ReportBaseQuery<ExamsParticipantCount>
    {       
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ParticipantExamsForCalculate()
        {
            // Filter arrays start empty so that their Any checks in BeforeGetQuery leave the
            // matching filters out by default. ExamGlobalIds has no default and must be set by the
            // caller.
            GovernmentIds = new Guid[] { };
            AreaIds = new Guid[] { };
            StationIds = new Guid[] { };
        }

        protected override string Query
        {
            get
            {
                // The lock check works like this. With date blocking on, LockStatus is 1, so
                // participants whose lock for that exam has status 1 are dropped. With it off,
                // LockStatus is -1, and a missing lock row becomes 0 through COALESCE and passes.
                // Placeholder {3} appears in both the select list and GROUP BY, so grouping by
                // format always adds the column to both.
                return
                   @"SELECT
                          ex.ExamGlobalID
                          {3}
                         ,COUNT(DISTINCT CAST(p.ParticipantID AS VARCHAR(38))) AS ParticipantCount
                    FROM rbd_ParticipantsExams pe 
                    {4}
                    {5}
                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                    JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                    JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
                    JOIN dat_Exams ex ON pe.ExamGlobalID = ex.ExamGlobalID
                    WHERE p.DeleteType = 0 
                        AND s.DeleteType = 0 
                        AND ex.ExamGlobalID IN (:ExamGlobalIds)
                        and COALESCE(l.LockStatusCode, 0) !=  :LockStatus
                        {0} {1} {2} {6}
                    GROUP BY ex.ExamGlobalID {3}";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds.Any(), " and s.GovernmentID in (:GovernmentIds)");
            SetStrParam(1, AreaIds.Any(), " and s.AreaFK in (:AreaIds)");
            SetStrParam(2, LimitAuditoriumsOnly, " and p.LimitPotencial = 1 ");
            // When GroupByExamFormat is set, one row comes back per pair of exam and format code
            // instead of one row per exam.
            SetStrParam(3, GroupByExamFormat, ", pe.ExamFormatCode ");
            // The inner join keeps only participant exams placed on a station. It is also added
            // whenever StationIds is used, because the station join in {5} refers to the rpeos
            // alias.
            SetStrParam(4, DistributedOnly || StationIds.Any(), "JOIN rbd_ParticipantsExamsOnStation rpeos ON pe.ParticipantsExamsID = rpeos.ParticipantsExamsID");
            SetStrParam(5, StationIds.Any(), "JOIN rbd_StationsExams se ON se.StationsExamsID = rpeos.StationsExamsID");
            // Fragments {5} and {6} share one condition, so the se alias is always joined whenever
            // its StationID filter is present.
            SetStrParam(6, StationIds.Any(), " and se.StationID in (:StationIds)");
        }

        /// <summary>
        /// Распределенные участники
        /// </summary>
        public bool DistributedOnly { get; set; }

        /// <summary>
        /// Группировать по формату экзамена
        /// </summary>
        public bool GroupByExamFormat { get; set; }

        /// <summary>
        /// ID экзаменов (глобальные).
        /// </summary>        
        [Parameter]
        public int[] ExamGlobalIds { get; set; }

        /// <summary>
        /// Идентификаторы округов
        /// </summary>
        [Parameter]
        public Guid[] GovernmentIds { get; set; }

        /// <summary>
        /// Идентификаторы регионов
        /// </summary>
        [Parameter]
        public Guid[] AreaIds { get; set; }

        /// <summary>
        /// Идентификаторы ППЭ
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; set; }

        /// <summary>
        /// Только PPE c аудиториями для лиц с ограниченными возможностями здоровья
        /// </summary>
        [Parameter]
        public bool LimitAuditoriumsOnly { get; set; }

        /// <summary>
        /// Статус блокировки участника. -1 если функционал блокировки во вренени отключен в 
        /// конфигурации обмена дааннми.
        /// </summary>
        [Parameter]
        public int LockStatus
        {
            // возвращаем -1 для не существующего статуса блокировки
            get { return ConfigService.BlockByDateEnabled ? 1 : -1; }
        }
    }
}
