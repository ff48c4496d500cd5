/*
 * Finds station workers who look like duplicates and returns them as one flat list for a report.
 * Each of the four query methods builds a raw SQL statement. It groups non-deleted workers of one
 * region, optionally narrowed to a government and a school, by a key of normalized columns, and
 * keeps only the keys that occur more than once. It then joins those keys back to the worker table
 * to return every row that shares them. GetItems runs whichever of the four checks are requested,
 * in a fixed order. MergeItems turns each typed result row into a common report row tagged with
 * the check number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Every member is static, so no instance state is shared; FieldModify comes from
    /// DublicationBase and supplies the normalized SQL expression used for each compared column.
    /// </summary>
    public class SWorkerDublication : DublicationBase
    {
        /// <summary>
        /// The container is asked for a fresh resolution on every access, and it is read only when
        /// the caller passes no region.
        /// </summary>
        private static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }
        /// <summary>
        /// данные о дубликатах по "ФИО и Серия и Номер Документа"
        /// </summary>
        public static List<SWorkerFIODocDublicationItem> GetFIODocDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {


            // The format slots are filled positionally. {0} and {1} are optional government and
            // school filters, and {2} to {6} are the normalized expressions for name, surname,
            // second name, document series and document number. The inner query groups by those
            // expressions with count above one. The outer join matches each worker back on the
            // same expressions, treating two nulls as equal for the nullable columns. The filters
            // are repeated in the outer WHERE so that rows from other regions or schools sharing a
            // key are not pulled in.
            SimpleQuery<SWorkerFIODocDublicationItem> q = new SimpleQuery<SWorkerFIODocDublicationItem>
            (
                typeof(RbdStations), 
            QueryLanguage.Sql,
            string.Format(@"

            select
                SW.StationWorkerID as SWorkerId,
                SW.StationWorkerCode as SWorkerCode,
                SW.BirthYear,
                G.GovernmentCode,
                            
                SW.Name,
                SW.Surname,
                SW.SecondName,
                SW.DocumentSeries,
                SW.DocumentNumber,

                {2} as DName,
                {3} as DSurname,
                {4} as DSecondName,
                {5} as DDocumentSeries,
                {6} as DDocumentNumber
                from
                (
                select 
                    {2} as Name,
                    {3} as Surname,
                    {4} as SecondName,
                    {5} as DocumentSeries,
                    {6} as DocumentNumber,
                    count(*) as SWCount
                from
    	            rbd_StationWorkers SW
                where
                    SW.DeleteType = 0
                    and SW.Region = :region {0} {1}
                group by
                    {2},
                    {3},
                    {4},
                    {5},
                    {6}
                having
                    count(*) > 1
                ) A
                inner join rbd_StationWorkers SW on 
                    {2} = A.Name
                    and {3} = A.Surname
                    and ({4} = A.SecondName or (SW.SecondName is null and A.SecondName is null))
                    and ({5} = A.DocumentSeries or (SW.DocumentSeries is null and A.DocumentSeries is null))
                    and ({6} = A.DocumentNumber or (SW.DocumentNumber is null and A.DocumentNumber is null))
                left join rbd_Governments G on G.GovernmentID = SW.GovernmentID
            where
                SW.DeleteType = 0
                and SW.Region = :region {0} {1}

            "
            
                , governmentId.HasValue ? " and SW.GovernmentID = :governmentId " : string.Empty
                , schoolId.HasValue ? " and SW.SchoolID = :schoolId " : string.Empty
                , FieldModify("SW.Name", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.Surname", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.SecondName", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.DocumentSeries", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.DocumentNumber", withoutWhiteSpaces, charMerge)
                )
            );

            // The region parameter is always bound, because :region appears in the SQL
            // unconditionally. For example, region null falls back to the region code from the
            // resolved key object.
            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);
            // Government and school values are bound only when their filter fragment was inserted
            // into the SQL, which keeps the named placeholders and the bound parameters in step.
            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);

            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // AliasToBean maps result columns onto properties by alias, so each alias in the
            // SELECT list (SWorkerId, DName and so on) must match a property of the item type.
            // Renaming an alias silently leaves that property unset.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerFIODocDublicationItem)));
            // Execution happens here, one database round trip per call; a scope with no duplicates
            // yields an empty list.
            return q.Execute().ToList();
        }

        /// <summary>
        /// данные о дубликатах по Тип и Серия и Номер Документа
        /// </summary>
        public static List<SWorkerDocDublicationItem> GetDocDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {

            // The key is the raw document type code plus normalized series and number ({2} and
            // {3}); names are returned for display but are not compared. The left join to document
            // types supplies DocumentTypeName, and it leaves the name null when the code has no
            // match instead of dropping the worker.
            SimpleQuery<SWorkerDocDublicationItem> q = new SimpleQuery<SWorkerDocDublicationItem>
            (
                typeof(RbdStations),
            QueryLanguage.Sql,
            string.Format(@"

            select
                SW.StationWorkerID as SWorkerId,
                SW.StationWorkerCode as SWorkerCode,
                SW.BirthYear,
                G.GovernmentCode,
                                        
                SW.Name,
                SW.Surname,
                SW.SecondName,
	            DT.DocumentTypeName,
                SW.DocumentSeries,
                SW.DocumentNumber,

                {2} as DDocumentSeries,
                {3} as DDocumentNumber
                from
                (
                select 
    	            SW.DocumentTypeCode,
                    {2} as DocumentSeries,
                    {3} as DocumentNumber,
                    count(*) as SWCount
                from
                    rbd_StationWorkers SW
                where
                    SW.DeleteType = 0
                    and SW.Region = :region {0} {1}
                group by
    	            SW.DocumentTypeCode,
                    {2},
                    {3}
                having
                    count(*) > 1
                ) A
                inner join rbd_StationWorkers SW on 
                    (SW.DocumentTypeCode = A.DocumentTypeCode or (SW.DocumentTypeCode is null and A.DocumentTypeCode is null))
                    and ({2} = A.DocumentSeries or (SW.DocumentSeries is null and A.DocumentSeries is null))
                    and ({3} = A.DocumentNumber or (SW.DocumentNumber is null and A.DocumentNumber is null))
                left join rbd_Governments G on G.GovernmentID = SW.GovernmentID
                left join rbdc_DocumentTypes DT on DT.DocumentTypeCode = SW.DocumentTypeCode
            where
                SW.DeleteType = 0
                and SW.Region = :region {0} {1}

            "

                , governmentId.HasValue ? " and SW.GovernmentID = :governmentId " : string.Empty
                , schoolId.HasValue ? " and SW.SchoolID = :schoolId " : string.Empty
                , FieldModify("SW.DocumentSeries", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.DocumentNumber", withoutWhiteSpaces, charMerge)
                )
            );



            // The same binding rules as the first query apply: region always, government and
            // school only when their fragment is present.
            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);
            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);

            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // DocumentTypeName and the D-prefixed normalized columns must exist as properties on
            // SWorkerDocDublicationItem for the mapping to fill them.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerDocDublicationItem)));
            return q.Execute().ToList();


        }

        /// <summary>
        /// данные о дубликатах по "ФИО и Код предприятия"
        /// </summary>
        public static List<SWorkerFIOCodeDublicationItem> GetFIOCodeDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // The key is the three normalized name parts plus the raw StationWorkerCode. Workers
            // with equal names but different codes are not reported, and two workers with a null
            // code match each other through the explicit null test.
            SimpleQuery<SWorkerFIOCodeDublicationItem> q = new SimpleQuery<SWorkerFIOCodeDublicationItem>
            (
                typeof(RbdStations),
            QueryLanguage.Sql,
            string.Format(@"

            select
                SW.StationWorkerID as SWorkerId,
                SW.StationWorkerCode as SWorkerCode,
                SW.BirthYear,
                G.GovernmentCode,
                                        
                SW.Name,
                SW.Surname,
                SW.SecondName,
                SW.DocumentSeries,
                SW.DocumentNumber,

                {2} as DName,
                {3} as DSurname,
                {4} as DSecondName
            from
                (
                select 
                    {2} as Name,
                    {3} as Surname,
                    {4} as SecondName,
                    SW.StationWorkerCode,
                    count(*) as SWCount
                from
                    rbd_StationWorkers SW
                where
                    SW.DeleteType = 0
                    and SW.Region = :region {0} {1}
                group by
                    {2},
                    {3},
                    {4},
                    SW.StationWorkerCode
                having
                    count(*) > 1
                ) A
                inner join rbd_StationWorkers SW on 
                    {2} = A.Name
                    and {3} = A.Surname
                    and ({4} = A.SecondName or (SW.SecondName is null and A.SecondName is null))
                    and (SW.StationWorkerCode = A.StationWorkerCode or (SW.StationWorkerCode is null and A.StationWorkerCode is null))
                left join rbd_Governments G on G.GovernmentID = SW.GovernmentID
            where
                SW.DeleteType = 0
                and SW.Region = :region {0} {1}

            "

                , governmentId.HasValue ? " and SW.GovernmentID = :governmentId " : string.Empty
                , schoolId.HasValue ? " and SW.SchoolID = :schoolId " : string.Empty
                , FieldModify("SW.Name", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.Surname", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.SecondName", withoutWhiteSpaces, charMerge)
                )
            );

            // Region falls back to the key object's code here too, so the result scope always
            // matches one region.
            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);
           if (governmentId.HasValue)
               q.SetParameter("governmentId", governmentId.Value);

           if (schoolId.HasValue)
               q.SetParameter("schoolId", schoolId.Value);

           // Only the name columns carry D-prefixed normalized copies in this result, since the
           // code is compared raw.
           q.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerFIOCodeDublicationItem)));
           return q.Execute().ToList();
        }

        /// <summary>
        /// данные о дубликатах по "ФИО и Дата рождения"
        /// </summary>
        public static List<SWorkerFIOBirthYearItem> GetFIOBirthDateDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // Only BirthYear is compared alongside the normalized names, not a full date. Two
            // workers with the same normalized full name and the same year, or both with a null
            // year, are grouped together.
            SimpleQuery<SWorkerFIOBirthYearItem> q = new SimpleQuery<SWorkerFIOBirthYearItem>
            (
                typeof(RbdStations),
            QueryLanguage.Sql,
            string.Format(@"

            select
                SW.StationWorkerID as SWorkerId,
                SW.StationWorkerCode as SWorkerCode,
                SW.BirthYear,
                G.GovernmentCode,
                                            
                SW.Name,
                SW.Surname,
                SW.SecondName,
                SW.DocumentSeries,
                SW.DocumentNumber,

                {2} as DName,
                {3} as DSurname,
                {4} as DSecondName
            from
                (
                select 
                    {2} as Name,
                    {3} as Surname,
                    {4} as SecondName,
                    SW.BirthYear,
                    count(*) as SWCount
                from
                    rbd_StationWorkers SW
                where
                    SW.DeleteType = 0
                    and SW.Region = :region {0} {1}
                group by
                    {2},
                    {3},
                    {4},
                    SW.BirthYear
                having
                    count(*) > 1
                ) A
                inner join rbd_StationWorkers SW on 
                    {2} = A.Name
                    and {3} = A.Surname
                    and ({4} = A.SecondName or (SW.SecondName is null and A.SecondName is null))
                    and (SW.BirthYear = A.BirthYear or (SW.BirthYear is null and A.BirthYear is null))
                left join rbd_Governments G on G.GovernmentID = SW.GovernmentID
            where
                SW.DeleteType = 0
                and SW.Region = :region {0} {1}

            "

                , governmentId.HasValue ? " and SW.GovernmentID = :governmentId " : string.Empty
                , schoolId.HasValue ? " and SW.SchoolID = :schoolId " : string.Empty
                , FieldModify("SW.Name", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.Surname", withoutWhiteSpaces, charMerge)
                , FieldModify("SW.SecondName", withoutWhiteSpaces, charMerge)
                )
            );

            // Parameter binding repeats the same pattern as the other three queries.
            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);
            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);

            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // The result maps onto SWorkerFIOBirthYearItem, whose properties must match the
            // aliases in this SELECT.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(SWorkerFIOBirthYearItem)));
            return q.Execute().ToList();

        }


        /// <summary>
        ///  данные о дубликатах по параметру dublicateType с учетом фильтров
        ///  dublicateType  - 1 -> "ФИО и Серия и Номер Документа"
        ///  dublicateType  - 2 -> "Тип и Серия и Номер Документа"
        ///  dublicateType  - 3 -> "ФИО и Код предприятия"
        ///  dublicateType  - 4 -> "ФИО и Дата рождения"
        /// </summary>
        /// <param name="governmentId">Id управления</param>
        /// <param name="schoolId">Id ПТУ</param>
        /// <param name="fioDoc">искать дубликаты по параментру "ФИО и Серия и Номер Документа"</param>
        /// <param name="typeDoc">искать дубликаты по параментру "Тип и Серия и Номер Документа"</param>
        /// <param name="fioCode">искать дубликаты по параментру "ФИО и Код предприятия"</param>
        /// <param name="fioBirthYear">искать дубликаты по параментру "ФИО и Дата рождения"</param>
        /// <param name="withoutWhiteSpaces">оставить только цифровые и буквенные знаки</param>
        /// <param name="charMerge">привести к верхнему регистру</param>
        public static List<SWorkerDublicationItem> GetItems(Guid? governmentId, Guid? schoolId, bool fioDoc, bool typeDoc, bool fioCode, bool fioBirthYear, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // When no check flag is set, this list is returned empty without touching the
            // database.
            List<SWorkerDublicationItem> items = new List<SWorkerDublicationItem>();

            // dublicateType  - 1 -> "ФИО и Серия и Номер Документа"

            if (fioDoc)
            {
                // Every check receives the same filters and normalization flags, so the four
                // result sets cover the same scope of workers.
                List<SWorkerFIODocDublicationItem> list = GetFIODocDublication(governmentId,
                                                                    schoolId,
                                                                    withoutWhiteSpaces,
                                                                    charMerge, region);

                // Rows are appended and never de-duplicated. A worker that matches several checks
                // appears once per check, each copy with its own DublicateType.
                MergeItems(1, list, items);
            }

            // dublicateType  - 2 -> "Тип и Серия и Номер Документа"

            if (typeDoc)
            {
                List<SWorkerDocDublicationItem> list = GetDocDublication(governmentId,
                                                    schoolId,
                                                    withoutWhiteSpaces,
                                                    charMerge, region);


                // The document-type results follow the name-and-document results in the list,
                // because the checks always run in the order 1, 2, 3, 4.
                MergeItems(2, list, items);
            }

            // dublicateType  - 3 -> "ФИО и Код предприятия"

            if (fioCode)
            {
                List<SWorkerFIOCodeDublicationItem> list = GetFIOCodeDublication(
                                                                    governmentId,
                                                                    schoolId,
                                                                    withoutWhiteSpaces,
                                                                    charMerge, region);

                // Type 3 rows are appended after types 1 and 2.
                MergeItems(3, list, items);
            }

            // dublicateType  - 4 -> "ФИО и Дата рождения"

            if (fioBirthYear)
            {
                List<SWorkerFIOBirthYearItem> list = GetFIOBirthDateDublication(
                                                                    governmentId,
                                                                    schoolId,
                                                                    withoutWhiteSpaces,
                                                                    charMerge, region);


                // Type 4 rows come last in the combined list.
                MergeItems(4, list, items);
            }

            // The list keeps query order within each check; no sorting or grouping by duplicate
            // key is applied here.
            return items;
        }

        /// <summary>
        /// The constraint to SWorkerDublicateBaseItem lets one method read the shared columns from
        /// any of the four result types. The caller owns dest, and this method only appends to it.
        /// </summary>
        private static void MergeItems<T>(int dublicateType, List<T> source, List<SWorkerDublicationItem> dest)
            where T : SWorkerDublicateBaseItem
        {
            // Each source row becomes exactly one report row, so the count of dest grows by the
            // size of source.
            foreach (T item in source)
            {
                SWorkerDublicationItem dublItem = new SWorkerDublicationItem();
                // The number passed by GetItems identifies which check produced the row.
                dublItem.DublicateType = dublicateType;

                dublItem.SWorkerId = item.SWorkerId;
                dublItem.SWorkerCode = item.SWorkerCode;
                dublItem.BirthYear = item.BirthYear;
                dublItem.GovernmentCode = item.GovernmentCode;
                // Surname, name and second name are joined with spaces, skipping null or empty
                // parts. For example, surname Ivanov, name Petr and a null second name give
                // "Ivanov Petr " with a trailing space, because each of the first two parts
                // carries its own separator.
                dublItem.FIO = (string.IsNullOrEmpty(item.Surname) ? "" : item.Surname + " ")
                                + (string.IsNullOrEmpty(item.Name) ? "" : item.Name + " ")
                                + (string.IsNullOrEmpty(item.SecondName) ? "" : item.SecondName);
                // Series and number are joined the same way. Series "AB" with number "123" gives
                // "AB 123", and an empty series gives just "123".
                dublItem.Doc = (string.IsNullOrEmpty(item.DocumentSeries) ? "" : item.DocumentSeries + " ")
                                + (string.IsNullOrEmpty(item.DocumentNumber) ? "" : item.DocumentNumber);

                // DublicateValue is copied as the item type provides it; nothing in this method
                // computes it.
                dublItem.DublicateValue = item.DublicateValue;

                // The new row is added at the end, after any rows from earlier checks.
                dest.Add(dublItem);

            }

        }
    }
}
