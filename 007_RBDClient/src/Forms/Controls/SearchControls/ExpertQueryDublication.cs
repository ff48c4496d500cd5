/*
 * Builds duplicate-search queries over live experts. Each public method names the columns that
 * must match, PeopleQueryDublication turns them into SQL, and Execute wraps that SQL in a query on
 * RbdExperts. When the tree has an MSU number, Scope and Execute add the same GovernmentID
 * restriction and its value.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Duplicate searches of experts (PeopleQueryDublication over rbd_Experts: live rows are not
    /// deleted); the scope is the MSU of the tree.
    /// </summary>
    public class ExpertQueryDublication
    {
        /// <summary>
        /// Shared by all four searches, so each one scans the same table with the same IsDeleted
        /// filter.
        /// </summary>
        private static readonly PeopleQueryDublication People =
            new PeopleQueryDublication("rbd_Experts", "ExpertID", "w.IsDeleted = 0");

        /// <summary>Full name and document series and number</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIODocDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "DocumentSeries", "DocumentNumber"));
        }

        /// <summary>Document type, series and number</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetDocDublication(TreeParams view)
        {
            // The second argument is true in the three searches that include the full name and
            // false here. The whitespace and letter-merge flags are fixed to false whatever the
            // caller wants.
            return Execute(view, People.Query(Scope(view), false, false, false, "DocumentTypeCode", "DocumentSeries", "DocumentNumber"));
        }

        /// <summary>Full name and expert code</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIOCodeDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "ExpertCode"));
        }

        /// <summary>Full name and birth year</summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetBirthDayDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, People.Query(Scope(view), true, withoutWhiteSpaces, charMerge, "BirthYear"));
        }

        private static string Scope(TreeParams view)
        {
            // Scope and Execute test the same condition, so the :moyo placeholder and its value
            // always appear together; for example, MOYONumber 7 adds the clause and binds moyo to
            // 7.
            return view.MOYONumber.HasValue ? " and w.GovernmentID = :moyo" : string.Empty;
        }

        private static SimpleQuery<Tuple<System.Guid, string, string, string, int>> Execute(TreeParams view, string query)
        {
            var q = PeopleQueryDublication.Create<RbdExperts>(query);
            if (view.MOYONumber.HasValue) q.SetParameter("moyo", view.MOYONumber.Value);
            return q;
        }
    }
}
