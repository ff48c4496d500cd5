/*
 * Maps the rbdc_EducationTypes table as a lazily loaded ActiveRecord dictionary entry with
 * read-only caching, holding an ID, a numeric code and a name. It also supplies the key and
 * display members that the dictionary base class requires.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbdc_EducationTypes", Lazy = true, Cache = CacheEnum.ReadOnly)]
    [Serializable]
    public class RbdcEducationTypes : RbdcDictionary<RbdcEducationTypes>
    {
        #region Свойства

        [PrimaryKey(PrimaryKeyType.Native)]
        public virtual int EduTypeID { get; set; }

        [Property(NotNull = true)]
        public virtual int EduTypeCode { get; set; }

        [Property(NotNull = true)]
        public virtual String EduTypeName { get; set; }

        #endregion

        #region Методы

        /// <summary>
        /// When withoutCache is set, the record is loaded through ActiveRecordBase's own Find;
        /// otherwise the call goes to the inherited single-argument Find.
        /// </summary>
        public static RbdcEducationTypes Find(int id, bool withoutCache)
        {
            if (withoutCache)
                return ActiveRecordBase<RbdcEducationTypes>.Find(id);

            return Find(id);
        }

        #endregion

        #region Реализация

        /// <summary>
        /// Returns the primary key EduTypeID, the same value as PrimaryKey; none of these overrides
        /// read EduTypeCode.
        /// </summary>
        public override int CodeField
        {
            get { return EduTypeID; }
        }

        public override string NameField
        {
            get { return EduTypeName; }
        }

        public override int PrimaryKey
        {
            get { return EduTypeID; }
        }

        #endregion
    }
}
