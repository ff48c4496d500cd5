/*
 * Returns one participant's appeals as ParticipantAppels rows, with type name, appeal number,
 * subject, exam date, creation time, status name and decision date and number. GetQuery supplies
 * SQL with a :ParticipantId placeholder. The ParticipantId property, marked [Parameter] and set by
 * the constructor, carries the value for it.
 */
using System;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Common.Entity;

namespace RBD.Client.Domain.Consolidation.Appeals
{
    public class AppealByParticipantIdQuery : QueryObjectBase<ParticipantAppels>
    {
        public AppealByParticipantIdQuery(Guid participantId) {
            this.ParticipantId = participantId;
        }
        protected override string GetQuery()
        {
            // Inner joins drop appeals with no matching test or subject. Left joins keep appeals
            // that lack an identity, decision, condition or type, leaving those columns null, and
            // an appeal with two identity rows comes back twice. The condition row must match both
            // the code and the appeal's type code.
            return @"SELECT a.AppealID, 
                        at.AppealTypeName as AppealTypeValue,
                        ai.IdentityValue as ApellNumber, 
                        s.SubjectName, 
                        h.ExamDate, 
                        a.CreateTime as CreateDate, 
                        ac.AppealConditionName as AppealStatusValue, 
                        a.DeclinedByCommittee,
                        ad.DecisionDate,
                        ad.DecisionNumber,
					    h.SubjectCode
                FROM ac_Appeals a
                JOIN res_HumanTests h ON a.REGION = h.REGION AND a.HumanTestFK = h.HumanTestID
                JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                LEFT JOIN ac_AppealIdentities ai ON ai.AppealID = a.AppealID
                LEFT JOIN ac_AppealDecisions ad ON a.REGION = ad.REGION 
                                                AND a.AppealID = ad.AppealID
                LEFT JOIN rbdc_AppealConditions ac ON ac.AppealConditionCode = a.AppealCondition
                                                AND ac.AppealTypeCode = a.AppealType
                LEFT JOIN rbdc_AppealTypes at ON at.AppealTypeCode = a.AppealType
                where h.ParticipantFK = :ParticipantId";
        }

        private Guid _participantId;

        [Parameter]
        public Guid ParticipantId
        {
            get { return this._participantId; }
            set { this._participantId = value; }
        }
    }
}
