/*
 * Builds the SQL for a search that returns matching ac_Appeals IDs as X1, reaching the
 * participant, school and government through the appeal's human test. ToString appends the base
 * Joins and Params, then keeps only rows whose participant, school and government have DeleteType
 * 0.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    public class QueryBuilderAppeals : QueryBuilder
    {
        public QueryBuilderAppeals(string mainAlias)
            : base(mainAlias)
        {
            this.BaseQuery = string.Format(@"SELECT {0}.AppealID AS X1
                                        FROM ac_Appeals {0}
                                        JOIN res_HumanTests h ON h.HumanTestID = {0}.HumanTestFK
                                        JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                                        JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                                        JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID ", mainAlias);
        }

        public override string ToString()
        {
            // The fixed conditions follow Params directly, so Params must be empty or end with
            // AND.
            return string.Format("{0} {1} WHERE {2} p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0", this.BaseQuery, this.Joins, this.Params);
        }
    }
}
