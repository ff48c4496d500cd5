/*
 * Counts, for one station, how many participant rows are distributed to each of its exams of a
 * fixed subject and test type. StationId is the only parameter the caller sets; SubjectCode and
 * TestTypeCode are read-only and always bind Inf and Ege.
 */
namespace RBD.Client.Domain.Stations
{
    using System;
    using Domain.Stations.Entities;
    using QueryObject;

    /// <summary>
    /// Получить к-во распределенных участников для переданной станции по предмету
    /// </summary>
    public class StationAppointmentsQuery : QueryObjectBase<StationAppointmentOnExam>
    {
        public StationAppointmentsQuery(Guid stationId)
        {
            this.StationId = stationId;
        }

        protected override string GetQuery()
        {
            // The LEFT JOIN keeps exams with no distributed participants, and COUNT(peos.Region)
            // counts only non-null Region values, so such an exam reports 0.
            return @"SELECT se.ExamGlobalID, COUNT(peos.Region) AS ParticipantDistributed
                    FROM rbd_StationsExams se 
                    LEFT JOIN rbd_ParticipantsExamsOnStation peos ON se.StationsExamsID = peos.StationsExamsID
                    JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                    WHERE e.SubjectCode = :SubjectCode
	                    AND e.TestTypeCode = :TestTypeCode
	                    AND se.StationID = :StationId
                    GROUP BY se.ExamGlobalID";
        }


        [Parameter]
        public Guid StationId { get; set; }


        [Parameter]
        public Common.Enums.Subjects SubjectCode
        {
            get { return Common.Enums.Subjects.Inf; }
        }


        [Parameter]
        public RBD.Common.Enums.TestTypeCode TestTypeCode
        {
            get { return RBD.Common.Enums.TestTypeCode.Ege; }
        }
    }
}
