/*
 * Builds the SQL for a participant search that returns ID, surname, name, a duplicate count,
 * school code and lock status as X1 to X6; ToString appends the base Joins and Params.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    public class QueryBuilderParticiant : QueryBuilder
    {
        public QueryBuilderParticiant(string mainAlias)
            : base(mainAlias)
        {
            // X4 counts rows with DeleteType 10 whose ParticipantDouble points at this
            // participant; the left join makes X6 fall back to -1 when no lock row exists.
            this.BaseQuery = string.Format(@"select {0}.ParticipantID as X1, 
                    {0}.Surname as X2, 
                    {0}.Name as X3, 
                    CAST((SELECT COUNT(*) 
						FROM rbd_Participants 
						WHERE DeleteType = 10 
							AND ParticipantDouble = {0}.ParticipantID) as varchar(10)) as X4,
                    baseSchool.SchoolCode as X5,
                    COALESCE (lk.LockStatusCode, -1 ) as X6
                FROM rbd_Participants {0} 
                JOIN rbd_Schools baseSchool ON {0}.SchoolRegistration = baseSchool.SchoolID 
                JOIN rbd_Governments g ON g.GovernmentID = baseSchool.GovernmentID 
                left join rbd_locks lk ON lk.ObjectId = p.ParticipantID", mainAlias);
        }
        public override string ToString()
        {
            // 1=1 keeps the WHERE valid when Params is empty, and a non-empty Params must end with
            // AND; no DeleteType condition is added here.
            return string.Format("{0} {1} where {3} 1=1", this.BaseQuery, this.Joins, this.MainAlias, this.Params);
        }
    }
}
