/*
 * Maps the rbdc_AppealConditions dictionary table through Castle ActiveRecord, lazily loaded and
 * kept in a read-write cache. A condition row carries its own AppealTypeCode, which is why
 * AppealByParticipantIdQuery joins on both code and type code to find an appeal's status name.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
    [Serializable]
    [ActiveRecord("rbdc_AppealConditions", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcAppealCondition : RbdcBaseDictionary<RbdcAppealCondition>
    {
        private int _id;
        private int _code;
        private string _name;
        private int _appealTypeCode;

        /// <summary>
        /// Assigned key: nothing generates Id, so code must set it before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "AppealConditionID")]
        public override int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property("AppealConditionCode", NotNull = true)]
        public override int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [Property("AppealConditionName", NotNull = true)]
        public override string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Property("AppealTypeCode", NotNull = true)]
        public virtual int AppealTypeCode
        {
            get { return _appealTypeCode; }
            set { _appealTypeCode = value; }
        }
    }
}
