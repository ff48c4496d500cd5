/*
 * Builds the duplicate-participant queries. Each public method passes PeopleQueryDublication.Query
 * the columns to compare plus a scope clause from Scope. Execute then turns the text into a query
 * over RbdParticipants and binds that clause's parameter. Scope and Execute test the same
 * TreeParams fields in the same order, so the named parameter in the text is the one that gets a
 * value. With neither number set there is no clause and no parameter.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Duplicate searches of participants (PeopleQueryDublication over rbd_Participants: live rows
    /// are not deleted and are no doubles already); the scope is the school, else the MSU, of the
    /// tree.
    /// </summary>
    public class ParticipantQueryDublication
    {
        /// <summary>
        /// One shared instance holding the table, the key column and the fixed row filter on alias
        /// w, which the Scope clauses also use.
        /// </summary>
        private static readonly PeopleQueryDublication People =
            new PeopleQueryDublication("rbd_Participants", "ParticipantID", "w.DeleteType = 0 and w.ParticipantDouble is null");

        /// <summary>Full name and document series and number</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIODocDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            // The three name-based searches pass true and the caller's two flags;
            // GetDocDublication passes false for all three.
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "DocumentSeries", "DocumentNumber"));
        }

        /// <summary>Document type, series and number</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetDocDublication(TreeParams view)
        {
            return Execute(view, People.Query(Scope(view), false, false, false, "DocumentTypeCode", "DocumentSeries", "DocumentNumber"));
        }

        /// <summary>Full name and participant code</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIOCodeDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "ParticipantCode"));
        }

        /// <summary>Full name and birthday</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetBirthDayDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "BirthDay"));
        }

        private static string Scope(TreeParams view)
        {
            // The school number wins: with both numbers set, only the :oy clause is used. The MSU
            // clause takes every school whose GovernmentID equals :moyo.
            if (view.OYNumber.HasValue) return " and w.SchoolRegistration = :oy";
            if (view.MOYONumber.HasValue) return " and w.SchoolRegistration in (select s.SchoolID from rbd_Schools s where s.GovernmentID = :moyo)";
            return string.Empty;
        }

        private static SimpleQuery<Tuple<System.Guid, string, string, string, int>> Execute(TreeParams view, string query)
        {
            var q = PeopleQueryDublication.Create<RbdParticipants>(query);
            if (view.OYNumber.HasValue) q.SetParameter("oy", view.OYNumber.Value);
            else if (view.MOYONumber.HasValue) q.SetParameter("moyo", view.MOYONumber.Value);
            return q;
        }
    }
}
