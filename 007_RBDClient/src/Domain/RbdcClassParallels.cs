/*
 * Maps the rbdc_ClassParallels table as a lazily loaded, read-write cached dictionary entity,
 * giving its code, name and ID columns to the base class through the overrides and tying each
 * parallel to a client form ID.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Параллели (классы) обучения
    /// </summary>
    [ActiveRecord("rbdc_ClassParallels", Lazy = true, Cache = CacheEnum.ReadWrite), Serializable]
    public class RbdcClassParallels : RbdcDictionary<RbdcClassParallels>
    {
        /// <summary>
        /// Assigned key, so the ID must be set before saving rather than generated.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int ClassParallelID { get; set; }

        [Property(NotNull = true)]
        public virtual int ClassParallelCode { get; set; }

        [Property(NotNull = true)]
        public virtual string ClassParallelName { get; set; }

        /// <summary>
        /// Форма ГИА клиента для параллели
        /// </summary>
        [Property(NotNull = true)]
        public virtual int ClientFormID { get; set; }

        /// <summary>
        /// Returns the same value as CodeField, under a name that is not an override.
        /// </summary>
        public virtual int Code
        {
            get { return ClassParallelCode; }
        }

        public override int CodeField
        {
            get { return ClassParallelCode; }
        }

        public override string NameField
        {
            get { return ClassParallelName; }
        }

        public override int PrimaryKey
        {
            get { return ClassParallelID; }
        }
    }
}
