/*
 * Sums the inclusive lengths of all code ranges whose parent is among the given ids. For example,
 * children 100..199 and 300..349 give 150.
 */
namespace RBD.Client.Domain.CurrentRegionQueries
{
    using System;
    using System.Collections.Generic;

    using RBD.Client.Domain.QueryObject;
    
    public class ChildRangesSumLengthQuery : ScalarQueryObjectBase<long>
    {
        public ChildRangesSumLengthQuery(IEnumerable<Guid> parentCodeRangeIds)
        {
            // Copies the ids into a new list, so later changes to the caller's sequence do not
            // alter the query.
            ParentCodeRangeIds = new List<Guid>(parentCodeRangeIds);
        }

        protected override string GetQuery()
        {
            return @"SELECT SUM(endcode - startcode + 1) 
                    FROM rbd_CodeRanges 
                    WHERE ParentCodeRangeID IN (:ParentCodeRangeIds)";
        }

        [Parameter]
        public List<Guid> ParentCodeRangeIds { get; private set; }
    }
}
