/*
 * Builds an NHibernate DetachedCriteria over SchoolCard from optional filter values. Each option
 * that is null, empty, false or not positive adds nothing, so a fresh filter matches every card.
 * Joins to stations and registrations can repeat a card, and the distinct-root transformer is set
 * first so that each card comes back once.
 */
using System;
using RBD.Client.Domain.View;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using RBD.Common.Enums;

namespace RBD.Client.Common.FilterEntity
{
    public class SchoolFilter
    {
        public bool? SpecialRegistrationPoint { get; set; }

        public bool? IsTom { get; set; }

        public bool? HavePpe { get; set; }

        public bool ParticipantWithouExam { get; set; }

        public bool ParticipantWithSpecialPlace { get; set; }

        public bool? NationalComponent { get; set; }

        public string ChiefFio { get; set; }

        public int TypeId { get; set; }

        public Guid? GovermetnId { get; set; }

        public Guid? AreaId { get; set; }

        public short KindId { get; set; }

        public short PropertyTypeId { get; set; }

        public int ParticipantCategoryId { get; set; }

       
        public DetachedCriteria CreateCriteria()
        {
            var det = DetachedCriteria.For(typeof (SchoolCard));
            // Joins below can return one row per station or registration, and this transformer
            // folds them back to single SchoolCard roots.
            det.SetResultTransformer(CriteriaSpecification.DistinctRootEntity);
            
            if (IsTom != null)
                det.Add(Restrictions.Eq("School.IsTOM", IsTom.Value));

            // Matches the value anywhere inside the chief's name, not only as a prefix.
            if (!String.IsNullOrEmpty(ChiefFio))
                det.Add(Restrictions.Like("School.ChargeFIO", ChiefFio, MatchMode.Anywhere));

            if (SpecialRegistrationPoint != null)
                det.Add(Restrictions.Eq("School.IsVirtualSchool", SpecialRegistrationPoint.Value));

            if (GovermetnId != null)
                det.Add(Restrictions.Eq("School.Government.Id", GovermetnId.Value));

            if (AreaId != null)
                det.Add(Restrictions.Eq("School.Area.Id", AreaId.Value));

            if (HavePpe != null)
            {
                // An inner join keeps only schools with at least one station.
                if (HavePpe.Value)
                {
                    det.CreateCriteria("School.Stations", JoinType.InnerJoin);
                }
                else
                {
                    // Left outer join plus a null station Id keeps only schools that have no
                    // station at all.
                    var net = det.CreateCriteria("School.Stations", JoinType.LeftOuterJoin);
                    net.Add(Restrictions.IsNull("Id"));
                }
            }

            if (NationalComponent != null)
                det.Add(Restrictions.Eq("NationalComponent", NationalComponent.Value));


            // The alias is created once and shared by the kind and type restrictions, which both
            // apply when both are set.
            if (KindId > 0 || TypeId > 0)
            {
                det.CreateAlias("School.SchoolKind", "schoolKind");

                if (KindId > 0)
                    det.Add(Restrictions.Eq("schoolKind.SchoolKindID", KindId));

                if (TypeId > 0)
                    det.Add(Restrictions.Eq("schoolKind.SchoolTypeID", TypeId));

            }

            if (PropertyTypeId > 0)
            {    
                det.CreateAlias("School.SchoolProperty", "schoolProperty");
                det.Add(Restrictions.Eq("schoolProperty.SchoolPropertyID", PropertyTypeId));
            }

            // A single inner join to registrations serves all three options, so combined options
            // must all hold on the same registration row, and schools without registrations drop
            // out.
            if (ParticipantCategoryId > 0 || ParticipantWithouExam || ParticipantWithSpecialPlace)
            {
                var schoolRegistration = det.CreateCriteria("School.SchoolRegistration", JoinType.InnerJoin);

                if (ParticipantWithSpecialPlace)
                    schoolRegistration.Add(Restrictions.Eq("LimitPotencial", LimitPotencial.Special));

                if (ParticipantWithouExam)
                {
                    // Left join to participant exams with a null Id keeps registrations that have
                    // no exam assigned.
                    var withoutExam = schoolRegistration.CreateCriteria("ParticipantsExams", JoinType.LeftOuterJoin);
                    withoutExam.Add(Restrictions.IsNull("Id"));
                }

                if (ParticipantCategoryId > 0)
                    schoolRegistration.Add(Restrictions.Eq("ParticipantCategory.CategoryID", ParticipantCategoryId));

            }

            return det;

        }
    }

}
