/*
 * Builds the SQL for a search that returns matching res_HumanTests IDs as X1, joined to
 * participant, school and government so that filters can reach them; ToString splices in the base
 * QueryBuilder's Joins and Params.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    public class QueryBuilderAnswers : QueryBuilder
    {
        public QueryBuilderAnswers(string mainAlias)
            : base(mainAlias)
        {
            this.BaseQuery = string.Format(@"SELECT {0}.HumanTestID AS X1
                            FROM res_HumanTests {0}
                            JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                            JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                            JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID ", mainAlias);
        }

        public override string ToString()
        {
            // Params is placed directly before the fixed DeleteType conditions, so it must be
            // empty or end with AND, e.g. "h.X = 1 AND ".
            return string.Format("{0} {1} WHERE {2} p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0", this.BaseQuery, this.Joins, this.Params);
        }
    }
}
