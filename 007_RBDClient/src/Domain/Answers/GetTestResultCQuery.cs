/*
 * Reads one result string from res_Marks for a test: the TestResultD column for Variant_D tasks,
 * TestResultC for any other task type.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Answers
{
    public class GetTestResultCQuery : ScalarQueryObjectBase<string>
    {
        #region Constructors (1) 

        public GetTestResultCQuery(Guid humanTestId, TaskType type)
        {
            HumanTestId = humanTestId;
            // Every TaskType other than Variant_D, including Variant_A, selects the C column.
            IsTaskTypeD = type == TaskType.Variant_D;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Protected Methods (1) 

        protected override string GetQuery()
        {
            // Only the column name is formatted into the text, and it is one of two fixed
            // literals; the test id stays a bound parameter.
            return string.Format(@"select  {0} 
                    from res_Marks 
                    where HumanTestID = :HumanTestId", IsTaskTypeD ? "TestResultD" : "TestResultC");
        }

        #endregion Methods 

        #region Properties (2) 

        [Parameter]
        public Guid HumanTestId { get; set; }

        /// <summary>
        /// Not a [Parameter], so it is never bound; it only picks the column in GetQuery.
        /// </summary>
        public bool IsTaskTypeD { get; set; }

        #endregion Properties 
    }
}
