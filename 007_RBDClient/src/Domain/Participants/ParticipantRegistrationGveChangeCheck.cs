/*
 * Reads one participant's registration on one exam. For each station-exam link the participant is
 * distributed to, it returns the total places of the given exam format across that link's
 * auditoriums, and how many participants of that format are already distributed there. The three
 * constructor arguments are exposed as [Parameter] properties whose names match the :ExamFormat,
 * :ParticipantId and :ExamGlobalId placeholders in the SQL.
 */
using System;
using NHibernate;
using NHibernate.Transform;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Private;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Participants
{
    public class ParticipantRegistrationGveChangeCheck : ReportBaseQuery<ParticipantRegistrationGveChangeEntity>
    {
        private Int32 _ExamGlobalId;
        private Guid _ParticipantId;
        private ExamFormatCode _ExamFormat;

        /// <summary>
        /// Every parameter must be given here, because the property setters are private and the
        /// values cannot change after construction.
        /// </summary>
        public ParticipantRegistrationGveChangeCheck(Guid participantId, Int32 examGlobalId, ExamFormatCode examFormat)
        {
            this.ExamGlobalId = examGlobalId;
            this.ExamFormat = examFormat;
            this.ParticipantId = participantId;
        }
        
        protected override string Query
        {
            get
            {
                // The LEFT JOINs keep the participant's exam row even when it has no distribution.
                // In that case StationID is null, the SUM subquery yields null and the COUNT
                // subquery yields 0. A link only matches if its ExamGlobalID equals the
                // distribution's.
                return 
                    @"SELECT se.StationID,

	                        cast((SELECT SUM(sea.PlacesCount) 
	                        FROM rbd_StationExamAuditory sea
	                        WHERE sea.StationsExamsID = se.StationsExamsID
		                        AND sea.ExamFormatCode = :ExamFormat) as integer) AS PlaceCount,
	
	                        cast((SELECT COUNT(*)
	                        FROM rbd_ParticipantsExamsOnStation peos1
	                        JOIN rbd_ParticipantsExams pe1 ON peos1.ParticipantsExamsID = pe1.ParticipantsExamsID
	                        WHERE peos1.StationsExamsID = se.StationsExamsID
		                        AND pe1.ExamFormatCode = :ExamFormat) as integer) AS DistributedCount

                        FROM rbd_Participants p
                        JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                        LEFT JOIN rbd_ParticipantsExamsOnStation peos ON pe.ParticipantsExamsID = peos.ParticipantsExamsID
                        LEFT JOIN rbd_StationsExams se ON peos.StationsExamsID = se.StationsExamsID AND peos.ExamGlobalID = se.ExamGlobalID
                        WHERE p.ParticipantID = :ParticipantId
	                        AND pe.ExamGlobalID = :ExamGlobalId";
            }
        }

        /// <summary>
        /// The property name is what binds this value to :ExamGlobalId, so renaming it breaks the
        /// query.
        /// </summary>
        [Parameter]
        public Int32 ExamGlobalId
        {
            get { return _ExamGlobalId; }
            private set { _ExamGlobalId = value; }
        }

        /// <summary>
        /// Bound to :ParticipantId, which restricts the query to a single participant.
        /// </summary>
        [Parameter]
        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            private set { _ParticipantId = value; }
        }

        /// <summary>
        /// One format value filters both the places sum and the distributed count, so both figures
        /// describe the same exam format.
        /// </summary>
        [Parameter]
        public ExamFormatCode ExamFormat
        {
            get { return _ExamFormat; }
            private set { _ExamFormat = value; }
        }
    }
}
