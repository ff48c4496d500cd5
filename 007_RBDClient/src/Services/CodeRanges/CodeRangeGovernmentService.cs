/*
 * Narrows the inherited range logic to the ranges of the key's MSU and reports Msu as its
 * CodeRangeOwner.
 */
using System;
using NHibernate.Criterion;
using RBD.Client.Domain;
using static RBD.Client.MVP.ServicesPresenter;

namespace RBD.Client.Services.CodeRanges
{
    /// <summary>
    /// Диапазоны МСУ (ключ МСУ): из них выделяются диапазоны ОО этого МСУ.
    /// </summary>
    public class CodeRangeGovernmentService : CodeRangeValnorenService
    {
        public CodeRangeGovernmentService()
            : base(CodeRangeType.Opus)
        {
        }

        protected override CodeRangeOwner CodeRangeOwner => CodeRangeOwner.Msu;

        /// <summary>
        /// School must be null so that ranges already given to this MSU's schools are not counted
        /// as its own. Key is read from the container on each call.
        /// </summary>
        protected override ICriterion[] RangeCriterion()
        {
            return new ICriterion[]
            {
                Restrictions.Eq("Government.Id", Key.MOYOId),
                Restrictions.IsNull("School"),
                Restrictions.Eq("CodeRangeType", CodeRangeType)
            };
        }

        public override RbdCodeRanges[] GetRangesForGovernment(Guid governmentId)
        {
            throw new NotImplementedException();
        }
    }
}
