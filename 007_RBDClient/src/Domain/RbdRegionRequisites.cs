/*
 * Stores region-level text requisites in rbd_RegionRequisites, one row per requisite type, and
 * exposes them as static string properties. Reads go through GetDetail, which looks up the row for
 * KeyCode.RegionCode and the type. Writes go through SetDetail, which loads or builds that row and
 * hands it to the overridden CreateOrSaveAndFlush, so every set reaches the database at once.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Collections.Generic;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using TORNETOR.Client.Dto;
    using NHibernate.Criterion;
    using RBD.Client.Domain.Base;
    using RBD.Client.Extensions;
    using RBD.Common.Enums;

    [ActiveRecord("rbd_RegionRequisites", Lazy = true)]
    public class RbdRegionRequisites : BaseGuidCreateDate<RbdRegionRequisites>
    {
        #region Properties

        private Guid id;

        private RequisiteTypes requisiteType;

        private string requisiteDetail;

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "RegionRequisiteID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [Property(NotNull = true)]
        public virtual RequisiteTypes RequisiteType
        {
            get { return this.requisiteType; }
            set { this.requisiteType = value; }
        }

        [Property(NotNull = true, Length = 7168)]
        public virtual string RequisiteDetail
        {
            get { return this.requisiteDetail; }
            set { this.requisiteDetail = value; }
        } 

        #endregion

        #region Methods

        /// <summary>
        /// Filters on the Region column equal to KeyCode.RegionCode and on the given type;
        /// FindFirst returns the first match, or null when none exists.
        /// </summary>
        public static RbdRegionRequisites GetRegionRequisites(RequisiteTypes reqType)
        {
            DetachedCriteria criteria = DetachedCriteria.For<RbdRegionRequisites>("this");
            criteria.Add(Restrictions.Eq("Region", KeyCode.RegionCode));
            criteria.Add(Restrictions.Eq("RequisiteType", reqType));
            return RbdRegionRequisites.FindFirst(criteria);
        }

        /// <summary>
        /// Returns null both when no row exists and when its text is null, so callers cannot tell
        /// those cases apart.
        /// </summary>
        public static string GetDetail(RequisiteTypes reqType)
        {
            RbdRegionRequisites rr = RbdRegionRequisites.GetRegionRequisites(reqType);
            if (rr != null)
                return rr.RequisiteDetail;
            return null;
        }

        /// <summary>
        /// An existing row keeps its Id and only its text changes; otherwise a new unsaved object
        /// is built. Null or empty text removes the row instead.
        /// </summary>
        public static void SetDetail(RequisiteTypes reqType, string value)
        {
            RbdRegionRequisites rr = RbdRegionRequisites.GetRegionRequisites(reqType);
            if (rr == null)
            {
                rr = new RbdRegionRequisites();
                rr.RequisiteType = reqType;
            }
            rr.RequisiteDetail = value;
            rr.CreateOrSaveAndFlush();
        }

        /// <summary>
        /// The text decides the action: null or empty deletes a persisted row and leaves a new one
        /// unsaved; otherwise a new row is inserted or an existing one updated.
        /// </summary>
        public override void CreateOrSaveAndFlush()
        {
            if (string.IsNullOrEmpty(this.RequisiteDetail))
            {
                if (!this.IsNew)
                {
                    this.DeleteAndFlush();
                }
            }
            else
            {
                if (this.IsNew)
                {
                    // The key uses the Assigned generator, so a Guid must be set before
                    // CreateAndFlush inserts the row.
                    this.Id = Guid.NewGuid();
                    this.CreateAndFlush();
                }
                else
                {
                    this.SaveAndFlush();
                }
            }
        }

        /// <summary>
        /// Each of these accessors runs a query on get and a flushed write on set; assigning an
        /// empty string deletes the stored requisite.
        /// </summary>
        public static string PpeAct
        {
            get { return GetDetail(RequisiteTypes.PpeAct); }
            set { SetDetail(RequisiteTypes.PpeAct, value); }
        }

        public static string WorkersAct
        {
            get { return GetDetail(RequisiteTypes.WorkersAct); }
            set { SetDetail(RequisiteTypes.WorkersAct, value); }
        }

        public static string GiaResultDetails
        {
            get { return GetDetail(RequisiteTypes.GIA_ResultDetails); }
            set { SetDetail(RequisiteTypes.GIA_ResultDetails, value); }
        }

        /// <summary>
        /// Loads every row, not only the current region's, and collects the ToDto results in a set.
        /// </summary>
        public static HashSet<RegionRequisitesDto> FindDtoAll()
        {
            return new HashSet<RegionRequisitesDto>(FindAll().ToDto());
        }

        #endregion
    }
}
