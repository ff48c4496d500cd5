/*
 * Builds native SQL queries that find non-deleted station workers who share a duplicate key. The
 * key is the name together with the birth year, the worker code or the document series and number,
 * or else document type, series and number alone. Each public method picks one template; the
 * name-based ones first pass through PreExecute, which fills the name placeholders with
 * expressions from FieldModifyNotCase. Execute then fills the government filter, builds the
 * SimpleQuery and binds its parameter. The query is returned unexecuted, and each of its rows
 * carries only a worker ID.
 */
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Holds no state; every member is static, so the methods can be called in any order from any
    /// caller.
    /// </summary>
    public class WorkerQueryDublication
    {
        /// <summary>
        /// Name plus birth year template. {0} is the optional government filter and {1}–{3} are the
        /// name expressions. The inner UNION lists each filtered worker twice (RType 1 and 0) and
        /// every other worker once (RType 0), so count(*) equals group size plus filtered members.
        /// The HAVING therefore keeps a group only if it has at least one filtered worker and at
        /// least two workers overall. One filtered worker alone gives 2+0=2 and is dropped. One
        /// filtered worker plus one other gives 3 and is kept. The outer join is not filtered, so
        /// every member of a kept group is returned.
        /// </summary>
        private const string WorkerBirthDay = @"SELECT w.StationWorkerID as X1, '' as X2, '' as X3, '' as X4, 0 as X5
                                                    FROM    rbd_StationWorkers w
			                                                        LEFT JOIN rbd_Governments g on g.GovernmentID = w.GovernmentID
                                                            JOIN ( SELECT   w.Name as Name,
                                                                            w.Surname as Surname,
                                                                            w.SecondName as SecondName,
                                                                            w.BirthYear
                                                                   FROM     ( select    {1} as Name,
					                                                                {2} as Surname,
					                                                                {3} as SecondName,
					                                                                w.BirthYear,
					                                                                1 as RType
						                                                      from      rbd_StationWorkers w
						                                                      where w.DeleteType = 0 {0}
						                                                      UNION ALL
						                                                      select    {1} as Name,
					                                                                {2} as Surname,
					                                                                {3} as SecondName,
					                                                                w.BirthYear,
					                                                                0 as RType
						                                                      from rbd_StationWorkers w
						                                                      where w.DeleteType = 0
                                                                            ) AS w
                                                                   GROUP BY w.Name,
                                                                            w.Surname,
                                                                            w.SecondName,
                                                                            w.BirthYear
                                                                   HAVING   count(*) > 2
                                                                            and sum(w.RType) > 0
                                                                 ) q ON w.BirthYear = q.BirthYear AND w.DeleteType = 0
                                                                        AND {1} = q.Name
                                                                        AND {2} = q.Surname
                                                                        AND {3} = q.SecondName ";
        /// <summary>
        /// Same counting scheme as the birth year template, but the key is the name plus
        /// StationWorkerCode. The outer join repeats {1}–{3}, so rows are compared with the same
        /// normalized names that formed the groups.
        /// </summary>
        private const string WorkerCodeQuery = @"SELECT w.StationWorkerID as X1, '' as X2, '' as X3, '' as X4, 0 as X5
                                                    FROM    rbd_StationWorkers w
			                                                        LEFT JOIN rbd_Governments g on g.GovernmentID = w.GovernmentID
                                                            JOIN ( SELECT   w.Name as Name,
                                                                            w.Surname as Surname,
                                                                            w.SecondName as SecondName,
                                                                            w.StationWorkerCode
                                                                   FROM     ( select    {1} as Name,
					                                                                {2} as Surname,
					                                                                {3} as SecondName,
					                                                                w.StationWorkerCode,
					                                                                1 as RType
						                                                      from      rbd_StationWorkers w
						                                                      where w.DeleteType = 0 {0}
						                                                      UNION ALL
						                                                      select    {1} as Name,
					                                                                {2} as Surname,
					                                                                {3} as SecondName,
					                                                                w.StationWorkerCode,
					                                                                0 as RType
						                                                      from rbd_StationWorkers w
						                                                      where w.DeleteType = 0
                                                                            ) AS w
                                                                   GROUP BY w.Name,
                                                                            w.Surname,
                                                                            w.SecondName,
                                                                            w.StationWorkerCode
                                                                   HAVING   count(*) > 2
                                                                            and sum(w.RType) > 0
                                                                 ) q ON w.StationWorkerCode = q.StationWorkerCode AND w.DeleteType = 0
                                                                        AND {1} = q.Name
                                                                        AND {2} = q.Surname
                                                                        AND {3} = q.SecondName ";
        /// <summary>
        /// Same counting scheme with the name plus DocumentSeries and DocumentNumber as the key.
        /// DocumentTypeCode is not part of this key, so equal series and number under different
        /// document types still match. Because the join uses =, rows with NULL in any key column
        /// are grouped together but never joined back, and so are never returned.
        /// </summary>
        private const string FIODocQuery = @"SELECT w.StationWorkerID as X1, '' as X2, '' as X3, '' as X4, 0 as X5
                                                FROM    rbd_StationWorkers w
			                                                        LEFT JOIN rbd_Governments g on g.GovernmentID = w.GovernmentID
                                                        JOIN ( SELECT   w.Name as Name,
                                                                        w.Surname as Surname,
                                                                        w.SecondName as SecondName,
                                                                        w.DocumentSeries,
                                                                        w.DocumentNumber
                                                               FROM     ( select    {1} as Name,
			                                                                {2} as Surname,
			                                                                {3} as SecondName,
			                                                                w.DocumentSeries,
			                                                                w.DocumentNumber,
			                                                                1 as RType
				                                                      from      rbd_StationWorkers w
				                                                      where w.DeleteType = 0 {0}
				                                                      UNION ALL
				                                                      select    {1} as Name,
			                                                                {2} as Surname,
			                                                                {3} as SecondName,
			                                                                w.DocumentSeries,
			                                                                w.DocumentNumber,
			                                                                0 as RType
				                                                      from rbd_StationWorkers w
				                                                      where w.DeleteType = 0  
                                                                        ) AS w
                                                               GROUP BY w.Name,
                                                                        w.Surname,
                                                                        w.SecondName,
                                                                        w.DocumentSeries,
				                                                        w.DocumentNumber
                                                               HAVING   count(*) > 2
                                                                        and sum(w.RType) > 0
                                                             ) q ON w.DocumentSeries = q.DocumentSeries AND w.DeleteType = 0
					                                                AND w.DocumentNumber = q.DocumentNumber
                                                                    AND {1} = q.Name
                                                                    AND {2} = q.Surname
                                                                    AND {3} = q.SecondName ";
        /// <summary>
        /// Document-only key of type code, series and number, with no name placeholders. Only {0}
        /// appears in it, which is why GetDocDublication sends it straight to Execute without
        /// PreExecute.
        /// </summary>
        private const string DocQuery = @"SELECT w.StationWorkerID as X1, '' as X2, '' as X3, '' as X4, 0 as X5
                                            FROM    rbd_StationWorkers w
			                                                        LEFT JOIN rbd_Governments g on g.GovernmentID = w.GovernmentID
                                                    JOIN ( SELECT   w.DocumentTypeCode,
                                                                    w.DocumentSeries,
                                                                    w.DocumentNumber
                                                           FROM     ( select    
			                                                            w.DocumentTypeCode,
			                                                            w.DocumentSeries,
			                                                            w.DocumentNumber,
			                                                            1 as RType
				                                              from      rbd_StationWorkers w
				                                              where w.DeleteType = 0 {0}
				                                              UNION ALL
				                                              select    w.DocumentTypeCode,
			                                                            w.DocumentSeries,
			                                                            w.DocumentNumber,
			                                                            0 as RType
				                                              from rbd_StationWorkers w
				                                              where w.DeleteType = 0
                                                                    ) AS w
                                                           GROUP BY w.DocumentTypeCode,
                                                                    w.DocumentNumber,
                                                                    w.DocumentSeries
                                                           HAVING   count(*) > 2
                                                                    and sum(w.RType) > 0
                                                         ) q ON w.DocumentSeries = q.DocumentSeries	
	                                                AND w.DocumentNumber = q.DocumentNumber
                                                                AND w.DocumentTypeCode = q.DocumentTypeCode AND w.DeleteType = 0 ";

        /// <summary>
        /// Workers sharing the name plus document series and number. withoutWhiteSpaces and
        /// charMerge decide how names are normalized before comparison.
        /// </summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIODocDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, PreExecute(withoutWhiteSpaces, charMerge, FIODocQuery));
        }

        /// <summary>
        /// Workers sharing document type, series and number; name normalization flags are not used
        /// because this template compares no names.
        /// </summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetDocDublication(TreeParams view)
        {
            return Execute(view, DocQuery);
        }

        /// <summary>
        /// Workers sharing the name plus StationWorkerCode, with names normalized as the flags
        /// select.
        /// </summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetFIOCodeDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, PreExecute(withoutWhiteSpaces, charMerge, WorkerCodeQuery));
        }

        /// <summary>
        /// Workers sharing the name plus BirthYear, with names normalized as the flags select.
        /// </summary>
        public static SimpleQuery<Tuple<System.Guid, string, string, string, int>> GetBirthDayDublication(TreeParams view, bool withoutWhiteSpaces, bool charMerge)
        {
            return Execute(view, PreExecute(withoutWhiteSpaces, charMerge, WorkerBirthDay));
        }

        /// <summary>
        /// Fills {1}–{3} and passes the literal text "{0}" as argument 0, so the government
        /// placeholder survives for the second string.Format in Execute. Calling Execute on an
        /// unformatted name template would leave {1}–{3} with no argument, and string.Format would
        /// throw.
        /// </summary>
        private static string PreExecute(bool withoutWhiteSpaces, bool charMerge, string query)
        {
            return
                string.Format(query, "{0}", FieldModifyNotCase("w.Name", withoutWhiteSpaces, charMerge),
                              FieldModifyNotCase("w.Surname", withoutWhiteSpaces, charMerge),
                              FieldModifyNotCase("w.SecondName", withoutWhiteSpaces, charMerge));
        }
        /// <summary>
        /// Completes the SQL, wraps it as a native SQL SimpleQuery bound to RbdStationWorkers, and
        /// sets the result mapping. The caller executes the query.
        /// </summary>
        private static SimpleQuery<Tuple<System.Guid, string, string, string, int>> Execute(TreeParams view, string query)
        {
            // The filter clause and the parameter binding below test the same MOYONumber.HasValue,
            // so :governmentId is bound exactly when it appears in the SQL. With no value, {0}
            // becomes empty and the RType 1 branch covers all non-deleted workers.
            query = string.Format(query, view.MOYONumber.HasValue ? " and w.GovernmentID = :governmentId" : "");
            var q = new SimpleQuery<Tuple<System.Guid, string, string, string, int>>(typeof(RbdStationWorkers), QueryLanguage.Sql, query);
            // AliasToBean maps each column alias X1–X5 onto the member of that name in the result
            // type. Only X1, the worker ID, carries data; the others are constant empty strings
            // and 0.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(Tuple<System.Guid, string, string, string, int>)));
            if (view.MOYONumber.HasValue)
            {
                q.SetParameter("governmentId", view.MOYONumber.Value);
            }
            return q;
        }

        /// <summary>
        /// Builds the SQL expression that compares a name column. Spaces are removed first, and the
        /// Ё to Е replacement is wrapped around that. Example: "w.Name" with both flags true gives
        /// "REPLACE(REPLACE(w.Name, ' ', ''), 'Ё', 'Е')". With both flags false the bare column
        /// name is returned.
        /// </summary>
        private static string FieldModifyNotCase(string fieldName, bool withoutWhiteSpaces, bool charMerge)
        {
            var result = fieldName;

            // Removes every space, so names differing only by spaces fall into one group.
            if (withoutWhiteSpaces)
            {
                result = "REPLACE(" + result + ", ' ', '')";
            }
            // Applied after space removal, so it wraps the previous expression, and names spelled
            // with Ё or Е group together.
            if (charMerge)
            {
                result = "REPLACE(" + result + ", 'Ё', 'Е')";
            }
            return result;
        }
    }
}
