/*
 * Grouped name/value report row with the same fields as ExamPreparationItem, plus a constructor
 * that fills all of them at once.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class TotalItem
    {
         public TotalItem()
        { 
        }

        /// <summary>
        /// The long paramValue is boxed into the object ParamValue, so readers must unbox it as
        /// long. Unboxing it straight to int throws InvalidCastException.
        /// </summary>
        public TotalItem(int needSplit, int groupId, int orderField, string groupName, string paramName, long paramValue)
        {
            this.NeedSplit = needSplit; 
            this.GroupId = groupId;
            this.OrderField = orderField;
            this.GroupName = groupName;
            this.ParamName = paramName;
            this.ParamValue = paramValue;
        }

        public int NeedSplit { get; set; }
                
        public int GroupId { get; set; }
        
        public int OrderField { get; set; }
        
        public string GroupName { get; set; }
        
        public string ParamName { get; set; }
        
        public Object ParamValue { get; set; }
    }
}
