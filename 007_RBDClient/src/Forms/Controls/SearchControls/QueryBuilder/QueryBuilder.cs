using System.Collections;
using System.Text;
using Castle.ActiveRecord.Queries;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    /// <summary>
    /// Search query under construction: the builder's base select (BaseQuery, over MainAlias), the
    /// joins and the conditions (each ending with "and") that the search sections add, and their
    /// parameter values set on the query. Each builder's ToString joins the parts.
    /// </summary>
    public abstract class QueryBuilder
    {
        protected QueryBuilder(string mainAlias)
        {
            MainAlias = mainAlias;
            Joins = new StringBuilder();
            Params = new StringBuilder();
        }

        /// <summary>
        /// Alias of the searched table
        /// </summary>
        public string MainAlias { get; private set; }

        /// <summary>
        /// select … from … of the searched objects
        /// </summary>
        public string BaseQuery { get; protected set; }

        /// <summary>
        /// Joins added by the search sections
        /// </summary>
        public StringBuilder Joins { get; private set; }

        /// <summary>
        /// Conditions added by the search sections, each ending with "and"
        /// </summary>
        public StringBuilder Params { get; private set; }

        /// <summary>
        /// Adds a search section's joins and conditions and sets its parameter values on the
        /// query (a list value as a parameter list). Joins is read before Params, as the sections
        /// fill their values while Params is read.
        /// </summary>
        public void BuildQuery<T>(SimpleQuery<T> query, ISearch search)
        {
            Joins.Append(' ').Append(search.Joins);
            Params.Append(' ').Append(search.Params);
            if (search.ParamsValue == null) return;
            foreach (var parameter in search.ParamsValue)
            {
                var list = parameter.Value as IEnumerable;
                if (list != null && !(parameter.Value is string))
                {
                    query.SetParameterList(parameter.Key, list);
                }
                else
                {
                    query.SetParameter(parameter.Key, parameter.Value);
                }
            }
        }
    }
}
