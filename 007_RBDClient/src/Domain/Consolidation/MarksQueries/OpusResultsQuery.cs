/*
 * Chooses between two SQL texts by the key code's mode and returns OpusExamResult rows for one
 * participant. The properties marked with the Parameter attribute have the same names as the query
 * placeholders. They supply the participant id, the test type code and the list of date
 * properties.
 */
using System;

using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using TORNETOR.Client.Dto.Interfaces;

using NHibernate.Transform;

using RBD.Client.Domain.QueryObject;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Consolidation.MarksQueries
{
    /// <summary>
    /// Oral-exam results for one participant, read from marks in VALNOREN mode and from participant
    /// properties otherwise.
    /// </summary>
    public class OpusResultsQuery : QueryObjectBase<OpusExamResult>
    {
        private Guid participantId;

        public OpusResultsQuery(Guid participantId)
        {
            ParticipantId = participantId;
        }
        
        protected override string GetQuery()
        {
            // VALNOREN mode reads marks on tests of the Opus type.
            if (Key.IsValnoren)
            {
                return @"SELECT ht.ExamDate,
	                    m.Mark5
                    FROM res_Marks m
                    JOIN res_HumanTests ht ON ht.HumanTestID = m.HumanTestID
                    JOIN rbd_Participants p ON p.ParticipantID = ht.ParticipantFK
                    WHERE ht.TestTypeCode = :OpusTestTypeCode
                        AND p.ParticipantID = :ParticipantId";
            }else{
            // Each matching property row yields one result: a row whose Property is 10 gets mark
            // 5, and the other listed properties get mark 2. The stored value is returned as the
            // date text.
            return
                @"SELECT CASE WHEN Property = 10 THEN 5 ELSE 2 END AS Mark5,
	                    PValue as ExamDate
                    FROM rbd_ParticipantProperties
                    WHERE Property IN (:OpusDates)
	                    AND ParticipantId = :ParticipantId";
            }
        }

        protected override OpusExamResult[] Execute(SimpleQuery<OpusExamResult> query)
        {
            // In VALNOREN mode with consolidation disabled, an empty result is returned without
            // running the query.
            if (Key.IsValnoren && !ConsolidationConfig.ConsolidationEnabled)
            {
                return new OpusExamResult[0];
            }

            return base.Execute(query);
        }

        /// <summary>
        /// Gets participant identifier
        /// </summary>
        [RBD.Client.Domain.QueryObject.Parameter]
        public Guid ParticipantId
        {
            get { return participantId; }

            set { participantId = value; }
        }

        [RBD.Client.Domain.QueryObject.Parameter]
        public RBD.Common.Enums.TestTypeCode OpusTestTypeCode
        {
            get { return TestTypeCode.Opus; }
        }

        [RBD.Client.Domain.QueryObject.Parameter]
        public ParticipantPropopertyType[] OpusDates
        {
            // Both date property types feed the IN list of the non-VALNOREN query; a new array is
            // built on each read.
            get { return new[] { ParticipantPropopertyType.OpusEndDate, ParticipantPropopertyType.OpusStartDate }; }
        }

        protected static IKeyCode Key
        {
            get
            {
                // Resolved from the container on every access, so both the query choice and the
                // Execute check follow the current key code.
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }
    }

    /// <summary>
    /// Opus's result.
    /// </summary>
    public class OpusExamResult
    {
        /// <summary>
        /// Filled from the Mark5 column, which both query texts select under that alias.
        /// </summary>
        public Marks Mark5 { get; set; }

        public string ExamDate { get; set; }
    }
}
