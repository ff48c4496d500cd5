/*
 * Maps rows of dat_TestTypes to an ActiveRecord entity with read-write caching, whose identity is
 * the assigned global id. Clone makes a field-by-field copy, and both Equals overloads and
 * GetHashCode compare only TestTypeGlobalId, so two instances with different names or codes but
 * the same id count as equal.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Класс соответствует таблице dat_TestTypes
    /// </summary>
    [Serializable]
    [ActiveRecord("dat_TestTypes", Cache = CacheEnum.ReadWrite)]
    public class DatTestTypes : ActiveRecordBase<DatTestTypes>, ICloneable, IEquatable<DatTestTypes>
    {
        private int _testTypeGlobalId;
        /// <summary> Глобальный код типа экзамена </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "TestTypeGlobalID")]
        public virtual int TestTypeGlobalId { get => _testTypeGlobalId; set => _testTypeGlobalId = value; }

        private decimal _schemeVersionId;
        /// <summary> Версия объекта </summary>
        [Property]
        public virtual decimal SchemeVersionId { get => _schemeVersionId; set => _schemeVersionId = value; }

        private int _testTypeCode;
        /// <summary> Глобальный код типа теста </summary>
        [Property]
        public virtual int TestTypeCode { get => _testTypeCode; set => _testTypeCode = value; }

        private string _testTypeName;
        /// <summary> Название </summary>
        [Property]
        public virtual string TestTypeName { get => _testTypeName; set => _testTypeName = value; }

        #region Реализация интерфейса ICloneable

        /// <summary>
        /// Копирует экземпляр класса
        /// </summary>
        /// <returns>Копируемый экземпляр</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies each field value, so the clone keeps the same
            // TestTypeGlobalId and therefore Equals the original.
            return MemberwiseClone();
        }

        #endregion Реализация интерфейса ICloneable

        #region Реализация интерфейса IEquatable<DatTestTypes>

        public virtual bool Equals(DatTestTypes obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Null and same-reference cases are settled first; otherwise equality rests on the key
            // alone.
            return obj.TestTypeGlobalId == TestTypeGlobalId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact type check instead of "is", so an instance of any derived type is never
            // equal here, even with the same id.
            if (obj.GetType() != typeof(DatTestTypes))
                return false;
            return Equals((DatTestTypes)obj);
        }

        public override int GetHashCode()
        {
            // Hash agrees with Equals: instances with the same TestTypeGlobalId get the same hash,
            // e.g. id 5 hashes to 5.
            return TestTypeGlobalId.GetHashCode();
        }

        #endregion Реализация интерфейса IEquatable<DatTestTypes>
    }
}
