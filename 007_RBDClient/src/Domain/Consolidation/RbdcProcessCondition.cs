/*
 * Maps the rbdc_ProcessConditions dictionary table through Castle ActiveRecord with lazy loading
 * and a read-write cache. Id is an assigned key, and the code and name are non-null columns.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
    [Serializable]
    [ActiveRecord("rbdc_ProcessConditions", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcProcessCondition : RbdcBaseDictionary<RbdcProcessCondition>
    {
        private int _id;
        private int _code;
        private string _name;

        [PrimaryKey(PrimaryKeyType.Assigned, "ProcessConditionID")]
        public override int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property("ProcessConditionCode", NotNull = true)]
        public override int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [Property("ProcessConditionName", NotNull = true)]
        public override string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    
        /// <summary>
        /// These static fields carry no mapping attribute, so all instances share them and they are
        /// never stored. They are not readonly, so any assignment changes them for the whole
        /// process.
        /// </summary>
        public static int EstimatedResult = 6;
        public static int[] CementingStatuses = new[] { 2, 3, 4 };
    }
}
