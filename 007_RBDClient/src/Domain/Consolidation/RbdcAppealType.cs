/*
 * Maps the rbdc_AppealTypes dictionary table through Castle ActiveRecord, lazily loaded and
 * read-write cached, and AppealByParticipantIdQuery reads AppealTypeName from it by
 * AppealTypeCode. Id is an assigned key that code must set before a save, and the code and name
 * columns may not be null.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
    [Serializable]
    [ActiveRecord("rbdc_AppealTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcAppealType : RbdcBaseDictionary<RbdcAppealType>
    {
        private int _id;
        private int _code;
        private string _name;

        [PrimaryKey(PrimaryKeyType.Assigned, "AppealTypeID")]
        public override int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property("AppealTypeCode", NotNull = true)]
        public override int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [Property("AppealTypeName", NotNull = true)]
        public override string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
