/*
 * Cached dictionary entity for worker roles, each tied to a worker position. It adds lookup by the
 * WorkerRoleCode enum and a name list filtered by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Serializable and cached read-write in the second-level cache.
    /// </summary>
    [Serializable]
    [ActiveRecord("rbdc_SWorkerRoles", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcSWorkerRoles : RbdcBaseDictionary<RbdcSWorkerRoles>
    {
        /// <summary>
        /// Ids are assigned, not generated.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "SWorkerRoleID")]
        public override int Id { get; set; }

        [Property("SWorkerRoleCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("SWorkerRoleName", NotNull = true)]
        public override string Name { get; set; }

        [BelongsTo("SWorkerPositionID", NotNull = true)]
        public virtual RbdcSWorkerPositions SWorkerPosition { get; set; }

        /// <summary>
        /// Casts the enum to int and uses it as the primary key, so enum values must equal
        /// SWorkerRoleID values.
        /// </summary>
        public static RbdcSWorkerRoles Find(WorkerRoleCode id)
        {
            return Find((int)id);
        }

        /// <summary>
        /// Loads all roles through RbdcDictionary.FindAll and keeps those whose position code
        /// equals the given enum value. Results are ordered by SortBy, then name. Each entry's ID
        /// is the role code (CodeField), not the primary key.
        /// </summary>
        public static List<INameEntity<int>> FindNameEntityAll(WorkerPositionCode workerPosition)
        {
            var query = (from item in RbdcDictionary<RbdcSWorkerRoles>.FindAll()
                         where item.SWorkerPosition.SWorkerPositionCode == (int)workerPosition
                         orderby item.SortBy, item.NameField
                         select (new NameEntity<int>() { ID = item.CodeField, Name = item.NameField}));

            return query.Cast<INameEntity<int>>().ToList();
        }

    }
}
