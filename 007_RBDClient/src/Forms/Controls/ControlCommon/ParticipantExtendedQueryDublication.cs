/*
 * Finds non-deleted participants who share a duplicate key with at least one other participant,
 * where at least one holder of that key belongs to the chosen governments, schools or areas. The
 * four keys are name parts with document series and number, document type with series and number,
 * name parts with participant code, and name parts with birthday. Each public method formats one
 * key template, wraps it in BaseQuery, binds the filter lists and runs the text as native SQL
 * through Castle ActiveRecord. Rows are mapped by column alias onto a result item type. Key
 * columns go through the inherited FieldModifyNotCase with the caller's two flags, so rows are
 * compared on the modified values.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Transform;

using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Reporting;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Forms.Controls.ControlCommon
{
	public class ParticipantExtendedQueryDublication : DublicationBase
	{
		#region public методы

        /// <summary>
        /// Key here is Name, Surname, SecondName, DocumentSeries and DocumentNumber, each wrapped
        /// by FieldModifyNotCase. An empty filter array adds no condition at that level, and a null
        /// array throws at its Length check. Returned rows include matching participants outside
        /// the filter, because the final join goes back to all of rbd_Participants.
        /// </summary>
        public static ParticipantDublicationItemExt[] GetFIODocDublication(Guid[] governments, Guid[] schools, Guid[] area, bool withoutWhiteSpaces, bool charMerge)
        {
            // FIODocQuery takes the five key expressions as {0} to {4} and the three optional
            // filter clauses as {5} to {7}. Each clause is an empty string when its array is
            // empty.
            string summaryQuery = string.Format(FIODocQuery, FieldModifyNotCase("P.Name", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.Surname", withoutWhiteSpaces, charMerge),
				 FieldModifyNotCase("P.SecondName", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.DocumentSeries", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.DocumentNumber", withoutWhiteSpaces, charMerge),
				 governments.Length > 0	? " and S.GovernmentID in (:governmentId)" : string.Empty,
				 schools.Length > 0		? " and S.SchoolID in (:schoolId)"			: string.Empty,
				 area.Length > 0			? " and S.AreaFK in (:area)"				: string.Empty
				 );

            // The BaseQuery slots are {1} DocumentTypeName, {2} the group-by prefix for it, {3}
            // ParticipantCode and {4} its group-by prefix. This key uses neither column, so both
            // get the constant ' ' and empty prefixes, because a constant needs no grouping.
            string sql = string.Format(BaseQuery, summaryQuery, @"' '", "", @"' '", "");

            SimpleQuery<FIODocDublicationItemExt> simpleQuery = new SimpleQuery<FIODocDublicationItemExt>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            // AliasToBean sets each same-named property from a column alias. The aliases in
            // BaseQuery, from DocumentTypeName through ExamCount, must stay in step with the item
            // type.
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(FIODocDublicationItemExt)));

            // Each list is bound under the same condition that added its clause, so every :name in
            // the SQL gets a value and no name absent from the SQL is bound.
            if (governments.Length > 0)
            {
                simpleQuery.SetParameterList("governmentId", governments);
            }
            if (schools.Length > 0)
            {
                simpleQuery.SetParameterList("schoolId", schools);
            }
            if (area.Length > 0)
            {
                simpleQuery.SetParameterList("area", area);
            }

            var results = simpleQuery.Execute();

            // The flag is copied onto each returned item only when it is true. When it is false,
            // items keep whatever value they were built with.
            if (withoutWhiteSpaces)
            {
                results.ToList().ForEach(x => x.WithoutWhiteSpaces = withoutWhiteSpaces);
            }
            
            return results.ToArray();
        }

        /// <summary>
        /// Key here is P.DocumentTypeCode, compared raw, plus the modified DocumentSeries and
        /// DocumentNumber. Names are not part of the key.
        /// </summary>
        public static ParticipantDublicationItemExt[] GetDocDublication(Guid[] governments, Guid[] schools, Guid[] area, bool withoutWhiteSpaces, bool charMerge)
        {
            // In DocQuery the filter clauses sit at {2} to {4}, because only two key expressions
            // come before them.
            string summaryQuery = string.Format(DocQuery, FieldModifyNotCase("P.DocumentSeries", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.DocumentNumber", withoutWhiteSpaces, charMerge),
				                governments.Length > 0	? " and S.GovernmentID in (:governmentId)" : string.Empty,
				                schools.Length > 0		? " and S.SchoolID in (:schoolId)"			: string.Empty,
				                area.Length > 0			? " and S.AreaFK in (:area)"				: string.Empty
				                );

            // Here the document type name is real data, so it also goes into the group-by list.
            // Its trailing comma is needed because {2} is placed directly before p.ParticipantID.
            string sql = string.Format(BaseQuery, summaryQuery, "DT.DocumentTypeName", "DT.DocumentTypeName,", "' '", "");

            SimpleQuery<DocDublicationItemExt> simpleQuery = new SimpleQuery<DocDublicationItemExt>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(DocDublicationItemExt)));

            if (governments.Length > 0)
            {
                simpleQuery.SetParameterList("governmentId", governments);
            }
            if (schools.Length > 0)
            {
                simpleQuery.SetParameterList("schoolId", schools);
            }
            if (area.Length > 0)
            {
                simpleQuery.SetParameterList("area", area);
            }

            var results = simpleQuery.Execute();

            if (withoutWhiteSpaces)
            {
                results.ToList().ForEach(x => x.WithoutWhiteSpaces = withoutWhiteSpaces);
            }

            return results.ToArray();
        }

        /// <summary>
        /// Key here is the three modified name parts plus P.ParticipantCode, taken raw. Null codes
        /// match each other through the explicit is-null check in the join.
        /// </summary>
        public static ParticipantDublicationItemExt[] GetFIOCodeDublication(Guid[] governments, Guid[] schools, Guid[] area, bool withoutWhiteSpaces, bool charMerge)
        {
            string summaryQuery = string.Format(FIOCodeQuery, FieldModifyNotCase("P.Name", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.Surname", withoutWhiteSpaces, charMerge), 
				                FieldModifyNotCase("P.SecondName", withoutWhiteSpaces, charMerge),
				                governments.Length > 0	? " and S.GovernmentID in (:governmentId)" : string.Empty,
				                schools.Length > 0		? " and S.SchoolID in (:schoolId)"			: string.Empty,
				                area.Length > 0			? " and S.AreaFK in (:area)"				: string.Empty
				                );

            // ParticipantCode fills slot {3}, and it also goes into the group-by list as
            // "P.ParticipantCode," for the same comma reason as the document type name.
            string sql = string.Format(BaseQuery, summaryQuery, @"' '", "", "P.ParticipantCode", "P.ParticipantCode,");

            SimpleQuery<FIOCodeDublicationItemExt> simpleQuery = new SimpleQuery<FIOCodeDublicationItemExt>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(FIOCodeDublicationItemExt)));
            
			if (governments.Length > 0)
            {
                simpleQuery.SetParameterList("governmentId", governments);
            }
            if (schools.Length > 0)
            {
                simpleQuery.SetParameterList("schoolId", schools);
            }
            if (area.Length > 0)
            {
                simpleQuery.SetParameterList("area", area);
            }

            var results = simpleQuery.Execute();

            if (withoutWhiteSpaces)
            {
                results.ToList().ForEach(x => x.WithoutWhiteSpaces = withoutWhiteSpaces);
            }

            return results.ToArray();
        }

        /// <summary>
        /// Key here is the three modified name parts plus the raw P.BirthDay. Null birthdays pair
        /// with each other in the final join.
        /// </summary>
        public static ParticipantDublicationItemExt[] GetFIOBirthDaDublication(Guid[] governments, Guid[] schools, Guid[] area, bool withoutWhiteSpaces, bool charMerge)
        {
            string summaryQuery = string.Format(FIOBirthDayQuery, FieldModifyNotCase("P.Name", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.Surname", withoutWhiteSpaces, charMerge), FieldModifyNotCase("P.SecondName", withoutWhiteSpaces, charMerge),
				                governments.Length > 0	? " and S.GovernmentID in (:governmentId)" : string.Empty,
				                schools.Length > 0		? " and S.SchoolID in (:schoolId)"			: string.Empty,
				                area.Length > 0			? " and S.AreaFK in (:area)"				: string.Empty
				                );

            // As with the name-and-document key, both optional columns are the constant ' ', so
            // nothing extra is grouped.
            string sql = string.Format(BaseQuery, summaryQuery, @"' '", "", @"' '", "");

            SimpleQuery<FIOBirthDayDublicationItemExt> simpleQuery = new SimpleQuery<FIOBirthDayDublicationItemExt>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(FIOBirthDayDublicationItemExt)));

            if (governments.Length > 0)
            {
                simpleQuery.SetParameterList("governmentId", governments);
            }
            if (schools.Length > 0)
            {
                simpleQuery.SetParameterList("schoolId", schools);
            }
            if (area.Length > 0)
            {
                simpleQuery.SetParameterList("area", area);
            }

            var results = simpleQuery.Execute();

            if (withoutWhiteSpaces)
            {
                results.ToList().ForEach(x => x.WithoutWhiteSpaces = withoutWhiteSpaces);
            }

            return results.ToArray();
        }
	#endregion
    
     #region Запросы
        /// <summary>
        /// {0} receives a whole FROM source: a derived table A of duplicate keys, already
        /// inner-joined back to rbd_Participants P. Grouping by every non-constant selected column
        /// collapses identical rows, so each participant appears once per document type. ExamCount
        /// is always 0.
        /// </summary>
        private const string BaseQuery = @"
			SELECT
				{1} as DocumentTypeName,
				{3} as ParticipantCode,
				p.ParticipantID,
				p.Name,
				p.Surname,
				p.SecondName,
				p.DocumentSeries,
				p.DocumentNumber,
				p.BirthDay,
				0 AS ExamCount
			FROM 
				{0}
				inner join rbdc_DocumentTypes DT on DT.DocumentTypeCode = P.DocumentTypeCode
            where P.DeleteType = 0
	         GROUP BY 
				{2}
				{4}
				p.ParticipantID,
				p.Name,
				p.Surname,
				p.SecondName,
				p.DocumentSeries,
				p.DocumentNumber,
				p.BirthDay
			";

        /// <summary>
        /// The inner union lists one grouped row (RType 1) for each key found among filtered
        /// participants, plus one row (RType 0) for every non-deleted participant. The having
        /// clause keeps a key only if it has filtered presence, because the sum must be above 0,
        /// and at least two holders overall, because the count is 1 + N &gt; 2. Example: one
        /// participant in the area and one outside share a key, giving count 3 and sum 1, so the
        /// key is kept. A lone holder gives count 2, so it is dropped. {0} to {4} are reused at
        /// each level, with P bound first to rbd_Participants, then to the union, then to the
        /// joined table.
        /// </summary>
        private const string FIODocQuery = @"
			(
                SELECT
                    {0} as Name,
                    {1} as Surname,
                    {2} as SecondName,
                    {3} as DocumentSeries,
                    {4} as DocumentNumber
                from
                    (
                    select 
                        {0} as Name,
						{1} as Surname,
						{2} as SecondName,
						{3} as DocumentSeries,
						{4} as DocumentNumber,
                        1 as RType
                    from
                        rbd_Participants P 
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration 
                    where P.DeleteType = 0 {5} {6} {7}
					group BY
						{0},
						{1},
						{2},
						{3},
						{4}

                    union all

                    select 
                        {0} as Name,
						{1} as Surname,
						{2} as SecondName,
						{3} as DocumentSeries,
						{4} as DocumentNumber,
                        0 as RType
                    from
                        rbd_Participants P
                    where P.DeleteType = 0
                    ) P
                group by 
                    {0},
                    {1},
                    {2},
                    {3},
                    {4}
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
    	            {0} = A.Name
                    and {1} = A.Surname
                    and ({2} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and ({3} = A.DocumentSeries or (P.DocumentSeries is null and A.DocumentSeries is null))
                    and {4} = A.DocumentNumber";

        /// <summary>
        /// DocumentTypeCode uses plain equality both in grouping and in the join. A participant
        /// with a null type code is therefore never joined back, while a null series is matched
        /// explicitly.
        /// </summary>
        private const string DocQuery = @"
			(
                 select
	                P.DocumentTypeCode,
                    {0} as DocumentSeries,
                    {1} as DocumentNumber
                from
                    (
                    select
    	                P.DocumentTypeCode,
                        {0} as DocumentSeries,
                        {1} as DocumentNumber,
                        1 as RType
                    from
                        rbd_Participants P 
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration 
                    where P.DeleteType = 0 {2} {3} {4}
					group BY
						P.DocumentTypeCode,
						{0},
						{1}
        
                    union all

                    select
    	                P.DocumentTypeCode,
                        {0} as DocumentSeries,
                        {1} as DocumentNumber,
                        0 as RType
                    from
                        rbd_Participants P
                    where P.DeleteType = 0
                    ) P
                group by 
    	            P.DocumentTypeCode,
                    {0},
                    {1}
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
    	            P.DocumentTypeCode = A.DocumentTypeCode
                    and ({0} = A.DocumentSeries or (P.DocumentSeries is null and A.DocumentSeries is null))
                    and {1} = A.DocumentNumber";

        /// <summary>
        /// The filter clauses are written as {4} {3} {5}. Order does not matter, because each one
        /// is an independent "and" condition.
        /// </summary>
        private const string FIOCodeQuery = @"
              (
                select
                    {0} as Name,
                    {1} as Surname,
                    {2} as SecondName,
                    P.ParticipantCode
                from
                    (
                    select
                        {0} as Name,
                        {1} as Surname,
                        {2} as SecondName,
                        P.ParticipantCode,
                        1 as RType
                    from
                        rbd_Participants P 
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration 
                    where P.DeleteType = 0 {4} {3} {5}
					group by
                    {0},
                    {1},
                    {2},
					P.ParticipantCode                    

                    union all

                    select
                        {0} as Name,
                        {1} as Surname,
                        {2} as SecondName,
                        P.ParticipantCode,
                        0 as RType
                    from
                        rbd_Participants P
                    where P.DeleteType = 0
                    ) P
                group by
                    {0},
                    {1},
                    {2},
                    P.ParticipantCode
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
                    {0} = A.Name
    	            and {1} = A.Surname
                    and ({2} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and (P.ParticipantCode = A.ParticipantCode or (P.ParticipantCode is null and A.ParticipantCode is null))";

        /// <summary>
        /// Same structure as the name-and-code template, with BirthDay in place of ParticipantCode.
        /// Name and Surname are compared with plain equality, so rows where either is null never
        /// join back.
        /// </summary>
        private const string FIOBirthDayQuery = @"
              (
                select
                    {0} as Name,
                    {1} as Surname,
                    {2} as SecondName,
                    P.BirthDay
                from
                    (
                    select
                        {0} as Name,
                        {1} as Surname,
                        {2} as SecondName,
                        P.BirthDay,
                        1 as RType
                    from
                        rbd_Participants P 
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration 
                    where P.DeleteType = 0 {4} {3} {5}
					group by 
                    {0},
                    {1},
                    {2},
                    P.BirthDay
                    
                    union all

                    select
                        {0} as Name,
                        {1} as Surname,
                        {2} as SecondName,
                        P.BirthDay,
                        0 as RType
                    from
                        rbd_Participants P
                    where P.DeleteType = 0
                    ) P
                group by 
                    {0},
                    {1},
                    {2},
                    P.BirthDay
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
                    {0} = A.Name
    	            and {1} = A.Surname
                    and ({2} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and (P.BirthDay = A.BirthDay or (P.BirthDay is null and A.BirthDay is null))";

        #endregion
    }
}
