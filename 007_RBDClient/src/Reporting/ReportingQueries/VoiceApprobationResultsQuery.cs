/*
 * Builds the SQL text for a report listing exam participants with their subject, station,
 * auditorium and school. BeforeGetQuery pairs each of the query's three placeholders with an
 * optional school filter, driven by the GovernmentId, SchoolIds and AreaId parameters.
 */
using System;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Extensions;

namespace RBD.Client.Reporting.ReportingQueries
{
    /// <summary>
    /// Результаты апробации устной части
    /// </summary>
    public class VoiceApprobationResultsQuery : ReportBaseQuery<VoiceApprobationResultsItem>
    {
        protected override string Query
        {
            get
            {
                // All joins are inner, so a participant appears only with a human test matched on
                // region, subject code and exam date, and at least one mark row. UNION drops
                // duplicate rows, so several mark rows for one test still give one output row. The
                // branch after UNION has WHERE 1 = 0 and adds no rows.
                return
                    @"SELECT p.ParticipantID,
	p.Surname,
	p.Name,
	p.SecondName,
	p.pClass,
	sbj.SubjectName,
	ht.StationCode,
	ht.AuditoriumCode,
	--m.TestResultD,
	--m.PrimaryMarkD,
	s.SchoolCode,
	s.ShortName AS SchoolShortName
FROM rbd_ParticipantsExams pe 
JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
JOIN rbd_StationsExams se ON se.StationsExamsID = peos.StationsExamsID
JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID
JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
JOIN res_HumanTests ht ON ht.ParticipantFK = p.ParticipantID 
						AND p.REGION = ht.REGION 
						AND ht.SubjectCode = e.SubjectCode 
						AND ht.ExamDate = e.ExamDate 
JOIN res_Marks m ON m.HumanTestID = ht.HumanTestID
						AND m.REGION = ht.REGION
JOIN dat_Subjects sbj ON sbj.SubjectCode = e.SubjectCode
WHERE 1 = 1
    {0} {1} {2}
UNION
SELECT NEWID(),
	'Иванов',
	'Пётр',
	'Сергеевич',
	'11',
	'Английский',
	'1234',
	'0001',
	--m.TestResultD,
	--m.PrimaryMarkD,
	'001020',
	'Краткое наименование ОО'
WHERE 1 = 0";
            }
        }

        /// <summary>
        /// Получить запрос
        /// </summary>
        protected override void BeforeGetQuery()
        {
            // Each index pairs with the placeholder of that number in Query, and the boolean
            // states whether its clause is wanted.
            SetStrParam(0, GovernmentId.HasValue,
                        @"and S.GovernmentID = :GovernmentId");
            // An empty array is treated like null, so no school filter is requested.
            SetStrParam(1, SchoolIds != null && SchoolIds.Any(),
                        @"and S.SchoolID IN (:SchoolIds)");
            SetStrParam(2, AreaId.HasValue,
                        @"and S.AreaFK = :AreaId");
        }

        /// <summary>
        /// Id школы
        /// </summary>
        [Parameter]
        public Guid[] SchoolIds { get; set; }

        /// <summary>
        /// Id территории
        /// </summary>
        [Parameter]
        public Guid? GovernmentId { get; set; }

        /// <summary>
        /// Идентификатор района
        /// </summary>
        [Parameter]
        public Guid? AreaId { get; set; }
    }
}
