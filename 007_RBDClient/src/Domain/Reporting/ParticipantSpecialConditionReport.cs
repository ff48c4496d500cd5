/*
 * Builds the special-conditions participant report. The query class holds fixed SQL text with six
 * placeholders and fills each one from its optional filter before the query text is taken. Each
 * result row maps onto ParticipantSpecialConditionReportItem, which keeps the raw column values
 * and derives display text in read-only properties: the formatted code, the full name, the ОВЗ
 * mark, and the seating and exam form labels.
 */
using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Extensions;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Reporting
{
    internal class ParticipantSpecialConditionReportQuery : ReportBaseQuery<ParticipantSpecialConditionReportItem>
    {
        protected override string Query
        {
            get
            {
                // The inner join to rbd_ParticipantsExams yields one row per participant per exam,
                // so a participant with no exams is left out and one with three exams appears
                // three times. Property 7 is cast to int with a '0' default and property 13
                // becomes '' when absent, so neither column comes back null.
                return @"SELECT p.ParticipantCode,
	                        p.Surname,
	                        p.Name,
	                        p.SecondName,
	                        a.AreaCode,
	                        a.AreaName,
	                        sc.SchoolCode,
	                        sc.SchoolName,
	                        p.LimitPotencial,
                            pe.ExamFormatCode,
                            ex.TestTypeCode,
	                        CAST(COALESCE(pp7.PValue, '0') AS INT) AS OvzInt,
	                        COALESCE(pp13.PValue, '') AS Comment
                        FROM rbd_Participants p
                        JOIN rbd_Schools sc ON sc.SchoolID = p.SchoolRegistration
                        JOIN rbd_Areas a ON a.AreaID = sc.AreaFK
                        inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                        left join dat_Exams ex ON ex.ExamGlobalID = PE.ExamGlobalID
                        LEFT JOIN rbd_ParticipantProperties pp7 ON pp7.ParticipantId = p.ParticipantID AND pp7.Property = 7
                        LEFT JOIN rbd_ParticipantProperties pp13 ON pp13.ParticipantId = p.ParticipantID AND pp13.Property = 13
                        WHERE p.DeleteType = 0 {0} {1} {2} {3} {4} {5} ";
            }
        }

        [Parameter]
        public Guid? MsuId { get; set; }

        [Parameter]
        public Guid? AteId { get; set; }

        [Parameter]
        public Guid[] SchoolIds { get; set; }

        [Parameter]
        public LimitPotencial? LimitPotencial { get; set; }

        [Parameter]
        public int? SelectedExamId { get; set; }

        [Parameter]
        public bool? IsOvz { get; set; }

        /// <summary>
        /// An empty array rather than null lets BeforeGetQuery call SchoolIds.Any() and skip the
        /// school filter.
        /// </summary>
        public ParticipantSpecialConditionReportQuery()
        {
            SchoolIds = new Guid[0];
        }

        /// <summary>
        /// Each call gets a placeholder position, the condition under which its fragment applies,
        /// and an SQL fragment whose :name parameter is spelled with nameof so it matches the
        /// [Parameter] property bound to it.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(ParamPositions.One, MsuId.HasValue,
                $" AND sc.GovernmentID = :{nameof(MsuId)} ");
            SetStrParam(ParamPositions.Two, AteId.HasValue, $" AND sc.AreaFK = :{nameof(AteId)} ");
            SetStrParam(ParamPositions.Three, SchoolIds.Any(), $" AND sc.SchoolID in (:{nameof(SchoolIds)}) ");
            SetStrParam(ParamPositions.Four, LimitPotencial.HasValue,
                $" AND p.LimitPotencial = :{nameof(LimitPotencial)} ");
            // IsOvz has three states: true keeps rows that have a property 7 value, false keeps
            // rows without one, and null adds no condition.
            SetStrParam(ParamPositions.Five, IsOvz.HasValue,
                IsOvz == true ? " AND pp7.PValue is not null " : " AND pp7.PValue is null ");
            SetStrParam(ParamPositions.Six, SelectedExamId.HasValue,
                $" AND PE.ExamGlobalID = :{nameof(SelectedExamId)} ");
        }
    }

    public class ParticipantSpecialConditionReportItem : IFio
    {
        private string _participantCode;

        /// <summary>
        /// The code is stored as read from the query, and ToAuthCodeFormat is applied on each read.
        /// </summary>
        public string ParticipantCode { get { return _participantCode.ToAuthCodeFormat(); } set { _participantCode = value; } }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public LimitPotencial LimitPotencial { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public int OvzInt { get; set; }
        public string OvzName { get { return OvzInt > 0 ? "ОВЗ" : string.Empty; } }
        public string Comment { get; set; }
        public string LimitPotencialName { get { return LimitPotencial == LimitPotencial.Special ? "спецрассадка" : string.Empty; } }
        public string Fio { get { return ((IFio) this).GetFullName(); } }
        public ExamFormatCode ExamFormatCode { get; set; }

        public string ExamFormat
        {
            get
            {
                var exam = "письменный";
                switch (ExamFormatCode)
                {
                    case ExamFormatCode.Written:
                        exam = "письменный";
                        break;
                    case ExamFormatCode.Oral:
                        exam = "устный";
                        break;
                    default:
                        exam = ExamFormatCode.GetDescription();
                        break;
                }

                // The format label is only shown for the Gve test type; for example, Oral with Gve
                // gives "устный", while Oral with any other test type gives null.
                return TestTypeCode == TestTypeCode.Gve ? exam : null;
            }
        }

        public TestTypeCode TestTypeCode { get; set; }
        public string GiaForm { get { return TestTypeCode.GetDescription(); } }
    }
}
