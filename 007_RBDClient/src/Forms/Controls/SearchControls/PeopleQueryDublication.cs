using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Duplicate searches over a table of people, built like the workers' ones
    /// (WorkerQueryDublication): the rows inside the tree's scope are listed twice (RType 1 and
    /// 0), every live row once (RType 0); a key with count(*) &gt; 2 and sum(RType) &gt; 0 has a row in
    /// the scope and another row anywhere. Only X1 (the row's id) carries data.
    /// </summary>
    internal class PeopleQueryDublication
    {
        private readonly string _table;
        private readonly string _id;
        private readonly string _live;

        /// <param name="table">the people's table (alias w)</param>
        /// <param name="id">its id column</param>
        /// <param name="live">the condition of a live row over w</param>
        public PeopleQueryDublication(string table, string id, string live)
        {
            _table = table;
            _id = id;
            _live = live;
        }

        /// <summary>
        /// The query of the rows sharing the key columns with another live row; names are
        /// compared without spaces and/or with Ё read as Е when asked.
        /// </summary>
        public string Query(string scope, bool names, bool withoutWhiteSpaces, bool charMerge, params string[] keys)
        {
            var columns = (names
                    ? new[] { Field("w.Name", withoutWhiteSpaces, charMerge), Field("w.Surname", withoutWhiteSpaces, charMerge), Field("w.SecondName", withoutWhiteSpaces, charMerge) }
                    : new string[0])
                .Concat(keys.Select(x => "w." + x)).ToArray();
            var select = string.Join(", ", columns.Select((c, i) => c + " as K" + i).ToArray());
            var group = string.Join(", ", columns.Select((c, i) => "w.K" + i).ToArray());
            // Two empty values (no patronymic, no document series) are equal too.
            var join = string.Join(" AND ", columns.Select((c, i) => string.Format("({0} = q.K{1} or {0} is null and q.K{1} is null)", c, i)).ToArray());
            return string.Format(@"SELECT w.{0} as X1, '' as X2, '' as X3, '' as X4, 0 as X5
                FROM {1} w
                JOIN ( SELECT {2}
                       FROM ( select {3}, 1 as RType from {1} w where {4} {5}
                              UNION ALL
                              select {3}, 0 as RType from {1} w where {4} ) w
                       GROUP BY {2}
                       HAVING count(*) > 2 and sum(w.RType) > 0 ) q ON {6}
                WHERE {4}",
                _id, _table, group, select, _live, scope, join);
        }

        private static string Field(string fieldName, bool withoutWhiteSpaces, bool charMerge)
        {
            var result = "COALESCE(" + fieldName + ", '')";
            if (withoutWhiteSpaces) result = "REPLACE(" + result + ", ' ', '')";
            if (charMerge) result = "REPLACE(" + result + ", 'Ё', 'Е')";
            return result;
        }

        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> Create<T>(string query)
        {
            var q = new SimpleQuery<Tuple<System.Guid, string, string, string, int>>(typeof(T), QueryLanguage.Sql, query);
            q.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<System.Guid, string, string, string, int>)));
            return q;
        }
    }
}
