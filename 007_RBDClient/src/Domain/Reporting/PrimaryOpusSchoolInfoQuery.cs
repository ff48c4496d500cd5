/*
 * Lists each distinct combination of government code, school code, ChargeFio, exam date and
 * subject for which participant exams are assigned to a school, narrowed by optional government,
 * area, exam and school filters. All filters are passed once to the constructor and kept behind
 * private setters. BeforeGetQuery turns each filter that is present into a WHERE fragment.
 */
using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Reporting
{
    public class PrimaryOpusSchoolInfoQuery : ReportBaseQuery<OpusSchoolInfo>
    {
        /// <summary>
        /// schoolIds must not be null, because BeforeGetQuery calls Any() on it; an empty array
        /// means no school filter.
        /// </summary>
        public PrimaryOpusSchoolInfoQuery(int? examId, Guid? msuId, Guid? ateId, Guid[] schoolIds)
        {
            ExamId = examId;
            MsuId = msuId;
            AteId = ateId;
            SchoolIds = schoolIds;
        }

        protected override string Query
        {
            get
            {
                // WHERE 1=1 lets every optional fragment start with AND. GROUP BY collapses the
                // per-participant exam rows, so a school with forty participants in one exam
                // yields one row.
                return @"SELECT
                              rg.GovernmentCode AS MsuCode
                             ,rs.SchoolCode AS SchoolCode
                             ,rs.ChargeFio AS ChargeFio
                             ,de.ExamDate
                             ,de.SubjectCode
                             ,ds.SubjectName
                        FROM rbd_Schools rs
                        JOIN rbd_Governments rg ON rs.GovernmentID = rg.GovernmentID
                        JOIN rbd_ParticipantsExamsOnSchool rpeos ON rs.SchoolID = rpeos.SchoolID
                        JOIN rbd_ParticipantsExams rpe ON rpeos.ParticipantsExamsID = rpe.ParticipantsExamsID
                        JOIN dat_Exams de ON rpe.ExamGlobalId = de.ExamGlobalId
                        JOIN dat_Subjects ds ON de.SubjectCode = ds.SubjectCode
                        WHERE 1=1 {0} {1} {2} {3}
                        GROUP BY rg.GovernmentCode
                                ,rs.SchoolCode
                                ,rs.ChargeFio
                                ,de.ExamDate
                                ,de.SubjectCode
                                ,ds.SubjectName";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(ParamPositions.One, MsuId.HasValue, " AND rg.GovernmentID = :MsuId ");
            SetStrParam(ParamPositions.Two, AteId.HasValue, " AND rs.AreaFK = :AteId ");
            SetStrParam(ParamPositions.Three, ExamId.HasValue, " and de.ExamGlobalId = :ExamId ");
            SetStrParam(ParamPositions.Four, SchoolIds.Any(), " and rs.SchoolID in (:SchoolIds) ");
        }

        [Parameter]
        public int? ExamId { get; private set; }

        [Parameter]
        public Guid? MsuId { get; private set; }

        [Parameter]
        public Guid? AteId { get; private set; }

        [Parameter]
        public Guid[] SchoolIds { get; private set; }
    }
}
