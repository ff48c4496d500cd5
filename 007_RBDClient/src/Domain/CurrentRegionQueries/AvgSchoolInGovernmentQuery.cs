/*
 * Returns the average number of rbd_Schools rows per GovernmentID, counting only governments that
 * have at least one school.
 */
namespace RBD.Client.Domain.CurrentRegionQueries
{
    using RBD.Client.Domain.QueryObject;
    public class AvgSchoolInGovernmentQuery : ScalarQueryObjectBase<int>
    {
        protected override string GetQuery()
        {
            return @"SELECT AVG(a.SchoolCount)
                    FROM 
                    	(SELECT GovernmentID, COUNT(*) AS SchoolCount
                    	FROM rbd_Schools 
                    	GROUP BY GovernmentID) a";

        }
    }
}
