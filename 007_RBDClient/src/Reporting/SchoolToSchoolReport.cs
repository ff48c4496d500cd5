/*
 * Builds a per-school distribution report for one exam in the current region, straight from SQL
 * against the participant tables. Two raw SQL queries fill SchoolToSchoolItem rows through
 * AliasToBean. One query pairs each registration school with each school its participants were
 * placed in. The other lists registration schools none of whose participants were placed.
 * GetItemsConnected then adds registered totals and counts placed elsewhere, using the shared
 * RegisteredBySchool and DistributedBySchool data. GetItemsDisconnected returns the second query's
 * rows unchanged.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Common.Entity.Reporting.Opus;
using RBD.Client.Domain;
using RBD.Client.Reporting.SharedData;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting
{
    /// <summary>
    /// Stateless and static: every call reruns its queries, and nothing is cached between calls.
    /// </summary>
    public class SchoolToSchoolReport
    {
        /// <summary>
        /// Resolved from the Windsor container on each access; its RegionCode limits both queries
        /// to the current region's participants.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }             

        /// <summary>
        /// Returns one row per pair of placement school (SS) and registration school (S), with the
        /// distinct count of non-deleted participants for the exam. The inner join on
        /// rbd_ParticipantsExamsOnSchool leaves out anyone not yet placed. Government and area come
        /// from the placement school, so the optional filters select by where participants were
        /// sent.
        /// </summary>
        private static SchoolToSchoolItem[] GetConnectedNames(int exam, Guid? governmentId, Guid? areaId)
        {
            // The filters are spliced into the text only when a value is present, and "1 = 1"
            // keeps the where clause valid when both are absent.
            var query = new SimpleQuery<SchoolToSchoolItem>(typeof(RbdStations),
                                               QueryLanguage.Sql, string.Format(@"

            select

                G.GovernmentID as GovernmentId,
				G.GovernmentCode,
				G.GovernmentName,

                SS.SchoolId as SSchoolId,
				SS.SchoolCode as SSchoolCode,
				SS.SchoolName as SSchoolName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,

	            S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                B.PeopleDistributed
            from
                (
                select
                    SS.SchoolID as SScholID,
                    P.SchoolRegistration as SchoolID,
                    count(distinct cast(P.ParticipantID as varchar(100))) as PeopleDistributed
                from 
                    rbd_Participants P
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
					inner join rbd_Schools SS on SS.SchoolID = PES.SchoolID
                where
                    P.Region = :region and P.DeleteType = 0 and PE.ExamGlobalID = :exam
                group by
                    SS.SchoolID,
                    P.SchoolRegistration
                ) B    
                inner join rbd_Schools S on S.SchoolID = B.SchoolID
                inner join rbd_Schools SS on SS.SchoolID = B.SScholID
                inner join rbd_Governments G on G.GovernmentID = SS.GovernmentID
                inner join rbd_Areas A on A.AreaID = SS.AreaFK
            where
                1 = 1 {0} {1}
            ", governmentId.HasValue ? " and G.GovernmentID = :governmentId " : string.Empty, areaId.HasValue ? " and A.AreaID = :areaId " : string.Empty));

            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            // A parameter is bound only when its clause was added to the SQL, so the named
            // parameters always match the query text.
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
            
            // Each column alias must match a settable property of SchoolToSchoolItem, for example
            // SSchoolId and PeopleDistributed.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SchoolToSchoolItem)));

            return query.Execute();
        }



        /// <summary>
        /// The left join keeps participants without a placement. The having clause keeps only
        /// registration schools where count distinct of the placement id is 0, that is, none of
        /// that school's participants for the exam are placed. A school with 20 registered and 1
        /// placed drops out. Here government and area come from the registration school itself.
        /// </summary>
        private static SchoolToSchoolItem[] GetDisconnectedNames(int exam, Guid? governmentId, Guid? areaId)
        {
            var query = new SimpleQuery<SchoolToSchoolItem>(typeof(RbdStations),
                                               QueryLanguage.Sql, string.Format(@"

            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                 
	            S.SchoolID as SchoolId,
                S.SchoolCode,
                S.SchoolName,
                
                B.PeopleRegistered
            from
                (
                select
                    P.SchoolRegistration as SchoolID,
                    count(distinct cast(P.ParticipantID as varchar(100))) as PeopleRegistered
                from 
                    rbd_Participants P
                    inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                    left join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                where 
                    P.Region = :region and P.DeleteType = 0 and PE.ExamGlobalID = :exam
                group by
                    P.SchoolRegistration
                having
                    count(distinct cast(PES.ParticipantsExamsOnSchoolID as varchar(100))) = 0
                ) B
                inner join rbd_Schools S on S.SchoolID = B.SchoolID
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
                1 = 1 {0} {1}

            ", governmentId.HasValue ? " and G.GovernmentID = :governmentId " : string.Empty, areaId.HasValue ? " and A.AreaID = :areaId " : string.Empty));

            // Bound the same way as in GetConnectedNames, so the text and parameters stay aligned.
            query.SetParameter("region", Key.RegionCode);
            query.SetParameter("exam", exam);
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue) query.SetParameter("areaId", areaId.Value);
            
            query.SetResultTransformer(Transformers.AliasToBean(typeof(SchoolToSchoolItem)));

            return query.Execute();
        }
        
        /// <summary>
        /// Region and exam filters are applied by the query; the two lookup sets are loaded with
        /// null government and area so totals cover the whole registration school and not just the
        /// filtered slice.
        /// </summary>
        public static SchoolToSchoolItem[] GetItemsConnected(int exam, Guid? governmentId, Guid? areaId)
        {
        	var registredbyschoolnew = SharedData.RegisteredBySchool.GetAll(exam, null, null);
        	var distributedbyschoolnew = DistributedBySchool.GetAllOpus(exam, null, null);
        	

            var connected = GetConnectedNames(exam, governmentId, areaId);
			
            foreach(var item in connected)
            {
            	// Sums over all lookup rows for the registration school and yields 0 if none
            	// match.
            	item.PeopleRegistered = registredbyschoolnew
            	    .Where(x => x.SchoolId == item.SchoolId).Sum(x => x.PeopleRegistered);                
                // Opus total for the school minus this pair's count: with a total of 40 and 30
                // placed in this row's school, DistributedAnother is 10.
                item.DistributedAnother = distributedbyschoolnew
                    .Where(x => x.SchoolId == item.SchoolId).Sum(x => x.PeopleDistributed) - item.PeopleDistributed;	
            }

            return connected;
        }
        
        /// <summary>
        /// Needs no enrichment; PeopleRegistered already comes from the query.
        /// </summary>
        public static SchoolToSchoolItem[] GetItemsDisconnected(int exam, Guid? governmentId, Guid? areaId)
        {
            return GetDisconnectedNames(exam, governmentId, areaId);
        }
    }
}
