/*
 * Builds the report on participants' supporting documents. The query class keeps SQL text with
 * seven placeholders and fills them from optional filters in BeforeGetQuery, and each row is read
 * into ParticipantSpravkaReportItem. Because documents are left-joined, the report lists one row
 * per document, plus a single row with empty document fields for a participant who has none. The
 * item turns raw values such as flags, document type codes and dates into display strings.
 */
using System;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Reporting
{
    public class ParticipantSpravkiReportQuery : ReportBaseQuery<ParticipantSpravkaReportItem>
    {
        protected override string Query
        {
            get
            {
                return @"SELECT p.ParticipantCode,
	                        p.Surname,
	                        p.Name,
	                        p.SecondName,
	                        pd.DocumentTypeID,
	                        pd.DateFrom,
	                        pd.DateTo,
							pd.DocumentName,
	                        a.AreaCode,
	                        a.AreaName,
	                        sc.SchoolCode,
	                        sc.SchoolName,
	                        p.gia,
	                        p.LimitPotencial,
	                        CAST(COALESCE(pp7.PValue, '0') AS INT) AS OvzInt,
	                        COALESCE(pp13.PValue, '') AS Comment
                        FROM rbd_Participants p
                        JOIN rbd_Schools sc ON sc.SchoolID = p.SchoolRegistration
                        JOIN rbd_Areas a ON a.AreaID = sc.AreaFK
                        LEFT JOIN rbd_ParticipantDocuments pd ON pd.ParticipantID = p.ParticipantID
                        LEFT JOIN rbd_ParticipantProperties pp7 ON pp7.ParticipantId = p.ParticipantID AND pp7.Property = 7
                        LEFT JOIN rbd_ParticipantProperties pp13 ON pp13.ParticipantId = p.ParticipantID AND pp13.Property = 13
                        WHERE p.DeleteType = 0 {0} {1} {2} {3} {4} {5} {6}";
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
        public bool? HasSpravka { get; set; }

        [Parameter]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// This is not a bound parameter: its operator text is written into the DateTo fragment
        /// itself, so it must be set before the query text is built.
        /// </summary>
        public SearchEqualType SearchEqualType { get; set; }

        [Parameter]
        public int? WaveCode { get; set; }

        public ParticipantSpravkiReportQuery()
        {
            // Keeps SchoolIds non-null so SchoolIds.Any() can decide whether the school filter
            // applies.
            SchoolIds = new Guid[0];
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(ParamPositions.One, MsuId.HasValue,
                $" AND sc.GovernmentID = :{nameof(MsuId)} ");
            SetStrParam(ParamPositions.Two, AteId.HasValue, $" AND sc.AreaFK = :{nameof(AteId)} ");
            SetStrParam(ParamPositions.Three, SchoolIds.Any(), $" AND sc.SchoolID in (:{nameof(SchoolIds)}) ");
            SetStrParam(ParamPositions.Four, LimitPotencial.HasValue,
                $" AND p.LimitPotencial = :{nameof(LimitPotencial)} ");
            // Tests the document key rather than the participant, so HasSpravka false keeps only
            // the rows the left join produced for participants with no document.
            SetStrParam(ParamPositions.Five, HasSpravka.HasValue, $" AND pd.ParticipantDocID {(HasSpravka == true ? "IS NOT NULL" : "IS NULL")} ");
            // A document with no end date is compared as if it ended at the server date plus
            // 1000*365, so it counts as valid far ahead. The comparison operator comes from
            // SearchEqualType, and the column name comes from nameof on
            // RbdParticipantDocuments.DateTo.
            SetStrParam(ParamPositions.Six, DateTo.HasValue,
                $" AND COALESCE(pd.{nameof(RbdParticipantDocuments.DateTo)}, {
                        SqlHelper.ServerDateFunction()
                    } + 1000 * 365) {
                        SearchEqualType.GetOperatorValue()
                    } :{nameof(DateTo)} ");
            // EXISTS checks for any exam in the given wave without joining exams into the main
            // query, so rows are not repeated per exam.
            SetStrParam(ParamPositions.Seven, WaveCode.HasValue, $@" AND EXISTS(SELECT * 
							FROM rbd_ParticipantsExams pe 
							JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
							where pe.ParticipantID = p.ParticipantID
								AND e.WaveCode = :{nameof(WaveCode)}) ");
        }
    }

    public class ParticipantSpravkaReportItem : IFio
    {
        private string _participantCode;

        public string ParticipantCode { get { return _participantCode.ToAuthCodeFormat(); } set { _participantCode = value; } }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string DocumentName { get; set; }
        public LimitPotencial LimitPotencial { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public int OvzInt { get; set; }
        public string OvzName { get { return OvzInt > 0 ? "ОВЗ" : string.Empty; } }
        public string Comment { get; set; }
        public Gia Gia { get; set; }

        public string GiaName
        {
            get
            {
                // Gia is a flag set: with both Gia9 and Gia11 set, the name joins the two
                // descriptions with '+'; with one set, it is that description; with neither, it is
                // empty.
                if (Gia.ContainsFlag(Gia.Gia9) && Gia.ContainsFlag(Gia.Gia11))
                    return $"{Gia.Gia9.GetDescription()}+{Gia.Gia11.GetDescription()}";
                if (Gia.ContainsFlag(Gia.Gia9))
                    return Gia.Gia9.GetDescription();
                if (Gia.ContainsFlag(Gia.Gia11))
                    return Gia.Gia11.GetDescription();
                return string.Empty;
            }
        }

        public string LimitPotencialName { get { return LimitPotencial == LimitPotencial.Special ? "спецрассадка" : string.Empty; } }
        public int? DocumentTypeId { get; set; }

        public string DocumentTypeName
        {
            get
            {
                // A null type comes from a participant without documents and is shown as "Нет
                // основания"; otherwise the int is cast to ParticipantDocumentType for its
                // description.
                return DocumentTypeId.HasValue
                    ? ((ParticipantDocumentType) DocumentTypeId.Value).GetDescription()
                    : "Нет основания";
            }
        }

        public DateTime? DateFrom { get; set; }

        public string DateFromString
        {
            get
            {
                // Gives an empty string when the date is null, which also happens for rows with no
                // document.
                return DateFrom.HasValue ? DateFrom.Value.ToString("dd.MM.yyy") : string.Empty;
            }
        }

        public DateTime? DateTo { get; set; }

        public string DateToString
        {
            get
            {
                return DateTo.HasValue
                           ? DateTo.Value.ToString("dd.MM.yyy")
                           : string.Empty;
            }
        }

        public string Fio { get { return ((IFio)this).GetFullName(); } }
    }
}
