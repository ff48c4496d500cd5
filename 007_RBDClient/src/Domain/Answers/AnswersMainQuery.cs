/*
 * Reads one result summary for a single human test: marks, exam date, subject, process condition,
 * a cemented flag, variant, school, station and auditorium codes, participant name and document,
 * and a reserve field from the R sheet. The constructor stores the test id in the HumanTestId
 * property, which is marked with the Parameter attribute. GetQuery supplies SQL whose only
 * placeholder, :HumanTestId, has the same name, and the base type is given AnswersMain as its
 * result type.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Services;
namespace RBD.Client.Domain.Answers
{
    public class AnswersMainQuery : ScalarQueryObjectBase<AnswersMain>
    {
        public AnswersMainQuery(Guid humanTestId)
        {
            HumanTestId = humanTestId;
        }

        /// <summary>
        /// Keep this property name equal to the :HumanTestId placeholder in the SQL below.
        /// </summary>
        [Parameter]
        public Guid HumanTestId { get; set; }

        /// <summary>
        /// IsResultCemented is 1 only when a res_Complects row matches on both id and REGION and
        /// has SheetFK_D set; no matching complect row also gives 0. Mark columns come back null
        /// when res_Marks has no row, and SheetR_Reserve10 is null when there is no complect or no
        /// R sheet.
        /// </summary>
        protected override string GetQuery()
        {
            // Inner joins to rbd_Schools and rbd_Governments mean a test with no school returns
            // no row at all, while res_Complects and sht_Sheets_R are outer-joined.
            const string query = @"SELECT 
                    m.PrimaryMarkA,
                    m.PrimaryMarkB,
                    m.PrimaryMarkC,
                    m.PrimaryMarkD,    
                    m.PrimaryMark,
                    h.ExamDate, 
                    h.SubjectCode, 
                    s.SubjectName, 
                    h.ProcessCondition as ProcessConditionCode,
                    pc.ProcessConditionName,
                    cast (CASE 
                        WHEN c.SheetFK_D IS NULL THEN 0
                        ELSE 1
                    end as bit) as IsResultCemented,
                    m.PrimaryMark,
                    m.Mark100, 
                    m.Mark5 as MinDegree, 
                    h.VariantCode,
                    school.SchoolCode,
                    h.StationCode,
                    h.AuditoriumCode,
                    p.Surname,
                    p.Name,
                    p.SecondName,
                    p.DocumentNumber,
                    p.DocumentSeries,
                    m.TestResultA,
                    r.Reserve10 as SheetR_Reserve10
                FROM res_HumanTests h                
                JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                LEFT JOIN res_Marks m ON m.HumanTestID = h.HumanTestID
                LEFT JOIN res_Complects c ON c.ComplectID = h.HumanTestID AND c.REGION = h.REGION
                JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
                LEFT JOIN rbdc_ProcessConditions pc on pc.ProcessConditionCode = h.ProcessCondition
                LEFT JOIN sht_Sheets_R r ON r.SheetID = c.SheetFK_R
                WHERE h.HumanTestID = :HumanTestId";
            return query;
        }
    }
}
