/*
 * Converts appointment DTOs into worker entities and arranges worker entities into a display tree.
 * ToEntity fills each collection-valued field from its single nullable tmp_ value before casting,
 * so its output carries the non-null sets that the grouping methods later read. ToTreeList picks a
 * grouping from the requested order. Each grouping builds an empty root, one group node per key
 * whose entity holds summary values such as the union of station codes, and one leaf per worker in
 * Fio order through CreateNode. Each node gets its parent in its constructor, and the parent is
 * then handed its set of children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Common.Entity
{
    public static class WorkersAppointmentExtension
    {
        /// <summary>
        /// Each DTO is changed in place before the cast, so the sequence must yield the same
        /// objects both times it is enumerated. Cast throws InvalidCastException for any element
        /// that is not a WorkersAppointmentEntity. Each set built here is empty rather than null
        /// when its source is null; for example, a DTO with tmp_Subject null gets an empty Subjects
        /// set.
        /// </summary>
        public static WorkersAppointmentEntity[] ToEntity(this IEnumerable<WorkersAppointmentDtoEntity> entity)
        {
            entity.Do(
                x =>
                    {
                        // A null tmp_StationOnBase becomes an empty string, not null.
                        x.StationOnBase = x.tmp_StationOnBase.HasValue ? x.tmp_StationOnBase.ToString() : "";
                        x.AttachOnStationArray = new HashSet<int>(x.tmp_AttachOnStation == null ? new int[0] : new [] {x.tmp_AttachOnStation.Value});
                        x.AttachOnStationId = x.tmp_AttachOnStationId.HasValue ? new HashSet<Guid>(new[]{x.tmp_AttachOnStationId.Value}) : new HashSet<Guid>();
                        x.StationCodeOnExamArray = x.tmp_StationCodeOnExam.HasValue ? new HashSet<int?>(new int?[]{x.tmp_StationCodeOnExam}) : new HashSet<int?>();
                        x.Subjects = new HashSet<int>(x.tmp_Subject == null ? new int[0] : new[] { x.tmp_Subject.Value });
                    });
            return entity.Cast<WorkersAppointmentEntity>().ToArray();
        }
        /// <summary>
        /// Returns null for any typeOrder value not handled below, so callers must check for it.
        /// </summary>
        public static WorkersAppointmentTreeList ToTreeList(this IEnumerable<WorkersAppointmentEntity> entity, WorkerTypeOrder typeOrder)
        {
            switch (typeOrder)
            {
                
                case WorkerTypeOrder.WorkPlace:
                    {
                        return ToTreeListByWorkPlace(entity);
                    }
                case WorkerTypeOrder.Station:
                    {
                        return ToTreeListByStation(entity);
                    }
                case WorkerTypeOrder.Position:
                    {
                        return ToTreeListByPosition(entity);
                    }
                case WorkerTypeOrder.Guid:
                    return ToTreeListByGuid(entity);
                default:
                    return null;
            }
        }

        static WorkersAppointmentTreeList ToTreeListByWorkPlace(this IEnumerable<WorkersAppointmentEntity> entity)
        {
            var nullRoot = new WorkersAppointmentTreeList(null);
            // Null and empty work places share one group key. For example, workers with "A", null
            // and "" form two groups, "A" and "". The same substitution feeds the group label and
            // RootHash below.
            var grouped = entity.GroupBy(x => x.WorkPlaceNormolize ?? String.Empty);
            foreach (var c in grouped)
            {
                var first = c.First();
                // The group node's entity copies its display fields from the group's first worker
                // only, but takes its station codes from all of the group's workers.
                var groupItem = new WorkersAppointmentTreeList(nullRoot, new object[] { first.WorkPlaceNormolize ?? String.Empty }, new WorkersAppointmentEntity
                {
                    SchoolID = first.SchoolID,
                    NotSchoolJob = first.NotSchoolJob,
                    SchoolCode = first.SchoolCode,
                    ShortName = first.ShortName,
                    StationOnBase = first.StationOnBase,
                    OrganizationRoleName = first.OrganizationRoleName,
                    CertificateStatusName = first.CertificateStatusName,
                    RootHash = first.WorkPlaceNormolize != null ? first.WorkPlaceNormolize.GetHashCode() : String.Empty.GetHashCode(),
                    StationCodeOnExamArray = GetAllStationCodes(c)
                });
                // Leaves are created in Fio order, each with the group node as its parent.
                var children = new HashSet<WorkersAppointmentTreeList>(c.OrderBy(x => x.Fio).Select(x => CreateNode(groupItem, x)));
                groupItem.SetCellValue(groupItem.Item.StationCodeOnExam, 4);
                groupItem.ChildrenCore(children);
            }
            nullRoot.Item.WorkPlace = nullRoot.Item.WorkPlace;
            return nullRoot;
        }

        /// <summary>
        /// Collects the distinct non-null station codes of all items. For example, sets {1, null}
        /// and {1, 3} give {1, 3}. Each item's StationCodeOnExamArray must be non-null, which
        /// ToEntity ensures for the entities it returns.
        /// </summary>
        static HashSet<int?> GetAllStationCodes(IEnumerable<WorkersAppointmentEntity> items)
        {
            var stations = new HashSet<int?>();
            items.Do(x => x.StationCodeOnExamArray.Where(y => y.HasValue).Do(y => stations.Add(y.Value)));
            return stations;
        }
              
        /// <summary>
        /// Builds a leaf for one worker and stores eight column values, each keyed by a property
        /// name taken from a lambda rather than from a string literal.
        /// </summary>
        static WorkersAppointmentTreeList CreateNode(WorkersAppointmentTreeList cell, WorkersAppointmentEntity entity)
        {
            var current = new WorkersAppointmentTreeList(cell, new object[] { }, entity);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.Fio), entity.Fio);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.PositionCodeName), entity.PositionCodeName);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.PositionOnExamName), entity.PositionOnExamName);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.WorkPlaceNormolize), entity.WorkPlaceNormolize);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.AttachOnStation), entity.AttachOnStation);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.StationCodeOnExam), entity.StationCodeOnExam);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.CertificateStatusName), entity.CertificateStatusName);
            current.AddValue(TypeExtensions.PropertyName<WorkersAppointmentEntity>(c => c.OrganizationRoleName), entity.OrganizationRoleName);
            return current;
        }

        /// <summary>
        /// Produces a flat tree: each worker is a direct child of the root in Fio order, with no
        /// group nodes.
        /// </summary>
        static WorkersAppointmentTreeList ToTreeListByGuid(this IEnumerable<WorkersAppointmentEntity> entity)
        {
            var nullRoot = new WorkersAppointmentTreeList(null);
            var children =
                new HashSet<WorkersAppointmentTreeList>(
                    entity.OrderBy(x => x.Fio).Select(x => CreateNode(nullRoot, x)));
            nullRoot.ChildrenCoreNoLazy(children);
            return nullRoot;
        }

        static WorkersAppointmentTreeList ToTreeListByStation(this IEnumerable<WorkersAppointmentEntity> entity)
        {
            var nullRoot = new WorkersAppointmentTreeList(null);
            // Groups by AttachOnStation and unions each member's AttachOnStationArray into the
            // group entity. UnionWith throws if any member's set is null.
            var grouped = entity.GroupBy(x => x.AttachOnStation);
            foreach (var c in grouped)
            {
                var first = c.First();
                var attachOnStationArray = new HashSet<int>();
                foreach (var item in c)
                {
                    attachOnStationArray.UnionWith(item.AttachOnStationArray);
                }
                var groupItem = new WorkersAppointmentTreeList(nullRoot, new object[] { first.AttachOnStation }, new WorkersAppointmentEntity
                {
                    AttachOnStationArray = attachOnStationArray,
                    StationCodeOnExamArray = GetAllStationCodes(c),
                    RootHash = first.AttachOnStation.GetHashCode()
                });

                var children = new HashSet<WorkersAppointmentTreeList>(c.OrderBy(x => x.Fio).Select(x => CreateNode(groupItem, x)));
                groupItem.SetCellValue(groupItem.Item.StationCodeOnExam, 4);
                groupItem.ChildrenCore(children);
            }
            nullRoot.Item.WorkPlace = nullRoot.Item.WorkPlace;
            return nullRoot;
        }

        static WorkersAppointmentTreeList ToTreeListByPosition(this IEnumerable<WorkersAppointmentEntity> entity)
        {
            // Distinct compares the anonymous pairs by both values, so a PositionCode seen with
            // two different names yields two roots. Each of those roots then collects every worker
            // with that code.
            var positions =
                entity.Select(x => new {PositionCodeName = x.PositionCodeName, PositionCode = x.PositionCode}).Distinct();
            var nullRoot = new WorkersAppointmentTreeList(null);
            var rootes = positions.Select(x => new WorkersAppointmentTreeList(nullRoot, new object[] { x.PositionCodeName }, new WorkersAppointmentEntity
            {
                PositionCode = x.PositionCode,
                RootHash = x.PositionCode.GetHashCode()
            }));
            foreach (var cell in rootes)
            {
                var children =
                    new HashSet<WorkersAppointmentTreeList>(
                        entity.Where(x => x.PositionCode == cell.Item.PositionCode).OrderBy(x => x.Fio).Select(
                            x => CreateNode(cell, x)));
                var stations = new HashSet<int?>();
                // This is the same union of non-null station codes as GetAllStationCodes, but it
                // reads the entities held by the leaf nodes.
                children.Do(x => x.Item.StationCodeOnExamArray.Where(y => y.HasValue).Do(y => stations.Add(y.Value)));
                cell.Item.StationCodeOnExamArray = stations;
                cell.SetCellValue(cell.Item.StationCodeOnExam, 4);
                cell.ChildrenCore(children);
            }
            return nullRoot;
        }
    }
}
