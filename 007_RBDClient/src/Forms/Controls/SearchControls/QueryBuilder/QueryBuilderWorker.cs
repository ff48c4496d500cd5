/*
 * Builds the SQL for a station worker search that returns ID, surname, name and second name as X1
 * to X4, keeping only rows whose main alias has DeleteType 0.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    public class QueryBuilderWorker : QueryBuilder
    {
        public QueryBuilderWorker(string mainAlias)
            : base(mainAlias)
        {
            // The left join keeps workers that have no matching government row.
            this.BaseQuery = string.Format(@"select {0}.StationWorkerID as X1, {0}.Surname as X2, {0}.Name as X3, {0}.SecondName as X4 
								from rbd_StationWorkers {0} 
								left join rbd_Governments governments on governments.GovernmentID = {0}.GovernmentID", mainAlias);
        }
        public override string ToString()
        {
            return string.Format("{0} {1} where {2}.DeleteType = 0 and {3} 1=1", this.BaseQuery, this.Joins, this.MainAlias, this.Params);
        }
    }
}
