/*
 * Builds the SQL text for searching experts. Its left joins keep experts that have no school, area
 * or government.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    using global::RBD.Client.Domain;


    public class QueryBuilderExpert : QueryBuilder
    {
        public QueryBuilderExpert(string mainAlias):base(mainAlias)
        {
            this.BaseQuery = string.Format(@"select {0}.ExpertID as X1, {0}.Surname as X2, {0}.Name as X3, {0}.SecondName as X4 
								from rbd_Experts {0} 
                                left join rbd_Schools school on school.SchoolID = {0}.SchoolID
                                left join rbd_Areas areas on areas.AreaId = school.AreaFK
								left join rbd_Governments governments on governments.GovernmentID = school.GovernmentID", mainAlias);
        }

		public override string ToString()
        {
            // Params is followed by 1=1, so a non-empty Params must end with 'and'. Rows with
            // IsDeleted set on the main alias are left out.
            return string.Format("{0} {1} where {2}.IsDeleted = 0 and {3} 1=1", this.BaseQuery, this.Joins, this.MainAlias, this.Params);
        }
    }
}
