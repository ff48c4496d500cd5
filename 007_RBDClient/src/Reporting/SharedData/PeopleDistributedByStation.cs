/*
 * Runs one SQL query that returns, per station in the current region, the distinct number of
 * non-deleted participants distributed to an exam, how many of them are category 1 with the
 * GiaAllowed property set to 1, and how many are outside category 1. Optional moyo and ate filters
 * are spliced into the SQL text and bound only when given.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using NHibernate.Transform;
using RBD.Common.Enums;
using RBD.Client.Interfaces;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Reporting.SharedData
{
    public static class PeopleDistributedByStation
    {
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static PeopleDistributedByStationItem[] GetAll(int exam, Guid? moyo, Guid? ate)
        {
            // Both left joins keep every distributed row; pp matches only category 1 participants
            // with the property, and NOTVTG rejoins the same participant only when the category is
            // not 1, so count skips the nulls and each column counts just its subset. Counting
            // distinct ids keeps a participant counted once per station even when the joins yield
            // several rows.
            var query =
                new SimpleQuery<PeopleDistributedByStationItem>
                    (typeof (RbdStations), QueryLanguage.Sql,
                     string.Format(@"
             select 
                ST.StationID as StationId,
                count(distinct cast(PE.ParticipantID as varchar(100))) as PeopleDistributed,
                count(distinct cast(pp.ParticipantId as varchar(100))) as PeopleDistributedWithGia,
                count(distinct cast(NOTVTG.ParticipantId as varchar(100))) as PeopleDistributedNotVtg
            from
                rbd_ParticipantsExams PE
                inner join rbd_ParticipantsExamsOnStation PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID AND pe.ExamGlobalID = PES.ExamGlobalID
                inner join rbd_StationsExams SE on SE.StationsExamsID = PES.StationsExamsID
                inner join rbd_Stations ST on ST.StationID = SE.StationID
                inner join rbd_Participants P on P.ParticipantID = PE.ParticipantID
                left join rbd_ParticipantProperties pp on pp.ParticipantID = p.ParticipantID and pp.Property = :PType and pp.PValue = 1 and P.ParticipantCategoryFK = 1
                left join rbd_Participants NOTVTG on NOTVTG.ParticipantID = pe.ParticipantID and p.ParticipantCategoryFK != 1
            where
                P.DeleteType = 0 
                and PE.ExamGlobalID = :exam and ST.Region = :region {0} {1}
            group by 
                ST.StationID
            ",
moyo.HasValue ? " and ST.GovernmentID = :moyo " : string.Empty,
ate.HasValue ? " and ST.AreaID = :ate " : string.Empty
)
                     );
            query.SetParameter("PType", ParticipantPropopertyType.GiaAllowed);

            query.SetParameter("exam", exam);
            query.SetParameter("region", Key.RegionCode);
            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (ate.HasValue) query.SetParameter("ate", ate.Value);
            // Column aliases must match PeopleDistributedByStationItem property names for this
            // mapping.
            query.SetResultTransformer(Transformers.AliasToBean(typeof (PeopleDistributedByStationItem)));
            return query.Execute();
        }
    }
}
