/*
 * Finds non-deleted participants in one region whose normalized field values coincide and flattens
 * the matches into one report list. Each Get…Dublication method formats a native SQL statement
 * from the same template and binds the region plus the optional government and school filters. It
 * then maps result columns onto its item type by alias. GetItems runs the selected comparisons and
 * hands each result list to MergeItems, which copies the rows into ParticipantDublicationItem
 * objects tagged with the kind of match. Compared columns are rewritten by the inherited
 * FieldModify according to withoutWhiteSpaces and charMerge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    public class ParticipantDublication : DublicationBase
    {
        /// <summary>
        /// Resolved from the Windsor container on every read; it supplies the region code whenever
        /// the caller passes no region.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// ФИО и документ
        /// </summary>
        public static List<FIODocDublicationItem> GetFIODocDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // {0} and {1} add the government and school filters only to the RType = 1 branch,
            // while the RType = 0 branch lists every non-deleted participant of the region.
            // Grouping on the normalized keys keeps a group when count(*) > 2 and sum(RType) > 0.
            // With no filters each participant appears twice: a lone participant gives 2 and is
            // dropped, while two with the same key give 4 and are kept. With a school filter, one
            // participant inside it and one outside give 3 with sum 1, so the pair is reported.
            string query = string.Format(@"

            select
	            P.ParticipantID as ParticipantId,
                P.ParticipantCode,
                P.BirthDay,
                G.GovernmentCode,
                S.SchoolCode,
                
                P.Name,
                P.Surname,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,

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
                    {6} as DocumentNumber
                from
                    (
                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        {5} as DocumentSeries,
                        {6} as DocumentNumber,
                        1 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0 {0} {1}

                    union all

                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        {5} as DocumentSeries,
                        {6} as DocumentNumber,
                        0 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0
                    ) P
                group by
                    {2},
                    {3},
                    {4},
                    {5},
                    {6}
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
    	            {2} = A.Name
                    and {3} = A.Surname
                    and ({4} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and ({5} = A.DocumentSeries or (P.DocumentSeries is null and A.DocumentSeries is null))
                    and {6} = A.DocumentNumber
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
            where
	            P.Region = :region and P.DeleteType = 0

            "
            , governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty
            , schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty
            , FieldModify("P.Name", withoutWhiteSpaces, charMerge)
            , FieldModify("P.Surname", withoutWhiteSpaces, charMerge)
            , FieldModify("P.SecondName", withoutWhiteSpaces, charMerge)
            , FieldModify("P.DocumentSeries", withoutWhiteSpaces, charMerge)
            , FieldModify("P.DocumentNumber", withoutWhiteSpaces, charMerge));
            
            // The outer join brings back every non-deleted participant of the region whose
            // normalized fields equal a kept group, not only those inside the filters. SecondName
            // and DocumentSeries also match when both sides are null, since plain equality on
            // nulls is not true. The alias P is reused at each nesting level, so every {n}
            // expression binds to the nearest P.
            SimpleQuery<FIODocDublicationItem> q = new SimpleQuery<FIODocDublicationItem>(typeof(RbdStations), QueryLanguage.Sql, query);

            // The region parameter is always bound: the given value, otherwise Key.RegionCode.
            if(region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);

            // Bound only when the matching filter text was put into {0} or {1}, which keeps named
            // parameters and placeholders in step.
            if(governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);
            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // AliasToBean sets properties by column alias, so every alias in the SELECT, including
            // ParticipantId and the D-prefixed normalized columns, must match a property of
            // FIODocDublicationItem.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(FIODocDublicationItem)));

            // An empty list comes back when no group qualifies.
            return q.Execute().ToList();
        }

        /// <summary>
        /// Тип и номер док-та
        /// </summary>
        public static List<DocDublicationItem> GetDocDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // Same grouping scheme, keyed on DocumentTypeCode plus normalized series and number;
            // names are not compared. The inner join to rbdc_DocumentTypes adds DocumentTypeName.
            // Because it is an inner join, a participant whose type code has no entry there is
            // left out.
            string query = string.Format(@"
            select
                P.ParticipantID as ParticipantId,
                P.ParticipantCode,
                P.BirthDay,
                G.GovernmentCode,
                S.SchoolCode,
                P.Name,
                P.Surname,
                P.SecondName,

                DT.DocumentTypeName,
                P.DocumentSeries,
                P.DocumentNumber,

                {2} as DDocumentSeries,
                {3} as DDocumentNumber
            from
                (
                select
	                P.DocumentTypeCode,
                    {2} as DocumentSeries,
                    {3} as DocumentNumber
                from
                    (
                    select 
    	                P.DocumentTypeCode,
                        {2} as DocumentSeries,
                        {3} as DocumentNumber,
                        1 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0 {0} {1}
        
                    union all

                    select 
    	                P.DocumentTypeCode,
                        {2} as DocumentSeries,
                        {3} as DocumentNumber,
                        0 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0
                    ) P
                group by
    	            P.DocumentTypeCode,
                    {2},
                    {3}
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
    	            P.DocumentTypeCode = A.DocumentTypeCode
                    and ({2} = A.DocumentSeries or (P.DocumentSeries is null and A.DocumentSeries is null))
                    and {3} = A.DocumentNumber
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbdc_DocumentTypes DT on DT.DocumentTypeCode = P.DocumentTypeCode
            where
	            P.Region = :region and P.DeleteType = 0
            "
            , governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty
            , schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty
            , FieldModify("P.DocumentSeries", withoutWhiteSpaces, charMerge)
            , FieldModify("P.DocumentNumber", withoutWhiteSpaces, charMerge));

            SimpleQuery<DocDublicationItem> q = new SimpleQuery<DocDublicationItem>(typeof(RbdStations), QueryLanguage.Sql, query);

            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);

            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);
            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // Rows map onto DocDublicationItem by alias, with DDocumentSeries and DDocumentNumber
            // holding the compared values next to the raw series and number.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(DocDublicationItem)));

            return q.Execute().ToList();
        }

        /// <summary>
        /// ФИО и StudyPlace
        /// </summary>
        public static List<FIOCodeDublicationItem> GetFIOCodeDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // Keys on normalized surname, name and second name plus the raw ParticipantCode, which
            // is grouped and joined as stored, with a null code matching a null code.
            string query = string.Format(@"
            select
                P.ParticipantID as ParticipantId,
                P.ParticipantCode,
                P.BirthDay,
                G.GovernmentCode,
                S.SchoolCode,
                P.Name,
                P.Surname,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,

                {2} as DName,
                {3} as DSurname,
                {4} as DSecondName
            from
                (
                select
                    {2} as Name,
                    {3} as Surname,
                    {4} as SecondName,
                    P.ParticipantCode
                from
                    (
                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        P.ParticipantCode,
                        1 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0 {0} {1}
                    
                    union all

                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        P.ParticipantCode,
                        0 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0
                    ) P
                group by
                    {2},
                    {3},
                    {4},
                    P.ParticipantCode
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
                    {2} = A.Name
    	            and {3} = A.Surname
                    and ({4} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and (P.ParticipantCode = A.ParticipantCode or (P.ParticipantCode is null and A.ParticipantCode is null))
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
            where
	            P.Region = :region and P.DeleteType = 0

            "
            , governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty
            , schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty
            , FieldModify("P.Name", withoutWhiteSpaces, charMerge)
            , FieldModify("P.Surname", withoutWhiteSpaces, charMerge)
            , FieldModify("P.SecondName", withoutWhiteSpaces, charMerge));

            SimpleQuery<FIOCodeDublicationItem> q = new SimpleQuery<FIOCodeDublicationItem>(typeof(RbdStations), QueryLanguage.Sql, query);

            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);

            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);
            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            // DName, DSurname and DSecondName land in FIOCodeDublicationItem next to the raw Name,
            // Surname and SecondName, so both forms reach the caller.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(FIOCodeDublicationItem)));

            return q.Execute().ToList();
        }

        /// <summary>
        /// ФИО и дата рождения
        /// </summary>
        public static List<FIOBirthDateItem> GetFIOBirthDateDublication(Guid? governmentId, Guid? schoolId, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // Keys on the normalized full name plus BirthDay; BirthDay is joined with plain
            // equality, so a participant without a birth date never joins back to a group.
            string query = string.Format(@"
            select
                P.ParticipantID as ParticipantId,
                P.ParticipantCode,
                P.BirthDay,
                G.GovernmentCode,
                S.SchoolCode,
                P.Name,
                P.Surname,
                P.SecondName,
                P.DocumentSeries,
                P.DocumentNumber,

                {2} as DName,
                {3} as DSurname,
                {4} as DSecondName
            from
                (
                select
                    {2} as Name,
                    {3} as Surname,
                    {4} as SecondName,
                    P.BirthDay
                from
                    (
                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        P.BirthDay,
                        1 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0 {0} {1}

                    union all

                    select 
                        {2} as Name,
                        {3} as Surname,
                        {4} as SecondName,
                        P.BirthDay,
                        0 as RType
                    from
                        rbd_Participants P
                        inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                    where
                        P.Region = :region and P.DeleteType = 0
                    ) P
                group by
                    {2},
                    {3},
                    {4},
                    P.BirthDay
                having
                    count(*) > 2 and sum(P.RType) > 0
                ) A
                inner join rbd_Participants P on 
                    {2} = A.Name
    	            and {3} = A.Surname
                    and ({4} = A.SecondName or (P.SecondName is null and A.SecondName is null))
                    and P.BirthDay = A.BirthDay
                inner join rbd_Schools S on S.SchoolID = P.SchoolRegistration
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
            where
	            P.Region = :region and P.DeleteType = 0

            "
            , governmentId.HasValue ? " and S.GovernmentID = :governmentId " : string.Empty
            , schoolId.HasValue ? " and S.SchoolID = :schoolId " : string.Empty
            , FieldModify("P.Name", withoutWhiteSpaces, charMerge)
            , FieldModify("P.Surname", withoutWhiteSpaces, charMerge)
            , FieldModify("P.SecondName", withoutWhiteSpaces, charMerge));

            SimpleQuery<FIOBirthDateItem> q = new SimpleQuery<FIOBirthDateItem>(typeof(RbdStations), QueryLanguage.Sql, query);

            if (region.HasValue)
                q.SetParameter("region", region.Value);
            else
                q.SetParameter("region", Key.RegionCode);

            if (governmentId.HasValue)
                q.SetParameter("governmentId", governmentId.Value);
            if (schoolId.HasValue)
                q.SetParameter("schoolId", schoolId.Value);

            q.SetResultTransformer(Transformers.AliasToBean(typeof(FIOBirthDateItem)));

            return q.Execute().ToList();
        }

        /// <summary>
        /// Runs only the comparisons whose flag is set and appends their results to one list, in
        /// the order name and document, document type, name and birth date. A participant found by
        /// several comparisons appears once per comparison.
        /// </summary>
        public static List<ParticipantDublicationItem> GetItems(Guid? governmentId, Guid? areaId, bool fioDoc, bool typeDoc, bool fioBirthDay, bool withoutWhiteSpaces, bool charMerge, int? region)
        {
            // Stays empty and is returned as is when all three flags are false.
            List<ParticipantDublicationItem> items = new List<ParticipantDublicationItem>();

            //ФИО и Номер документа
            if (fioDoc)
            {
                List<FIODocDublicationItem> _items = GetFIODocDublication(governmentId, areaId, withoutWhiteSpaces, charMerge, region);
                // The tag passed is 1 here, 2 for document type and series, and 4 for name and
                // birth date; it lands in DublicateType.
                MergeItems<FIODocDublicationItem>(1, _items, items);
            }

            //Врид документа и серия
            if (typeDoc)
            {
                List<DocDublicationItem> _items = GetDocDublication(governmentId, areaId, withoutWhiteSpaces, charMerge, region);
                MergeItems<DocDublicationItem>(2, _items, items);
            }

            //ФИО и день рождения
            if (fioBirthDay)
            {
                List<FIOBirthDateItem> _items = GetFIOBirthDateDublication(governmentId, areaId, withoutWhiteSpaces, charMerge, region);
                MergeItems<FIOBirthDateItem>(4, _items, items);
            }

            // ParticipantCode is rewritten through ToAuthCodeFormat only after every comparison
            // has been merged, so the SQL compared codes in their stored form.
            items.Do(x => x.ParticipantCode = x.ParticipantCode.ToAuthCodeFormat());

            return items;
        }

        /// <summary>
        /// Creates a new ParticipantDublicationItem for each source row, sets the given type tag on
        /// it, and appends it to dest. dest is shared across calls, and nothing in it is removed or
        /// deduplicated.
        /// </summary>
        private static void MergeItems<T>(int dublicateType, List<T> source, List<ParticipantDublicationItem> dest)
            where T : DublicateBaseItem
        {
            ParticipantDublicationItem item;

            foreach (var i in source)
            {
                item = new ParticipantDublicationItem();
                item.DublicateType = dublicateType;
                item.ParticipantId = i.ParticipantId;
                item.ParticipantCode = i.ParticipantCode;
                item.BirthDay = i.BirthDay;
                item.GovernmentCode = i.GovernmentCode;
                item.SchoolCode = i.SchoolCode;
                // FIO joins Surname, Name and SecondName with spaces, skipping null or empty
                // parts; Surname "S", Name "N" and no SecondName give "S N " with a trailing
                // space.
                item.FIO = (string.IsNullOrEmpty(i.Surname) ? "" : i.Surname + " ")
                    + (string.IsNullOrEmpty(i.Name) ? "" : i.Name + " ")
                    + (string.IsNullOrEmpty(i.SecondName) ? "" : i.SecondName);
                // Doc is series, a space, then number; series "12" and number "345" give "12 345",
                // and without a series it is just "345".
                item.Doc = (string.IsNullOrEmpty(i.DocumentSeries) ? "" : i.DocumentSeries + " ")
                    + (string.IsNullOrEmpty(i.DocumentNumber) ? "" : i.DocumentNumber);
                item.DublicateValue = i.DublicateValue;
                dest.Add(item);
            }
        }
    }
}
