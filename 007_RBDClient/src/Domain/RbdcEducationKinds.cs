using System;
using RBD.Client.Domain.Base;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
	/// <summary>
	/// Вид образования (абитуриент, работающий по специальности и тд)
    /// <example>1</example>
    /// </summary>
    [ActiveRecord("rbdc_EducationKinds", Lazy = true, Cache = CacheEnum.ReadWrite), Serializable]
    public class RbdcEducationKinds : RbdcDictionary<RbdcEducationKinds>
    {
        #region Properties

        /// <summary>
        /// идентификатор вида обучения
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int EduKindID { get; set; }

        /// <summary>
        /// код вида обучения
        /// </summary>
        [Property(NotNull = true)]
        public virtual int EduKindCode { get; set; }

        /// <summary>
        /// название вида обучения
        /// </summary>
        [Property(NotNull = true)]
        public virtual string EduKindName { get; set; }

        /// <summary>
        /// Unlike document types, the code shown here is EduKindCode. It is kept apart from the
        /// EduKindID key.
        /// </summary>
        public override int CodeField
        {
            get { return EduKindCode; }
        }

        public override string NameField
        {
            get { return EduKindName; }
        }

        public override int PrimaryKey
        {
            // This is the key used for identity, and it may differ from CodeField.
            get { return EduKindID; }
        }

        #endregion
    }
}
