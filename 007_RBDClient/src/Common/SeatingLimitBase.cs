using System;
using RBD.Common.Enums;

namespace RBD.Client.Common
{
    /// <summary>
    /// Adds the potential limit to the station, exam and subject identity.
    /// </summary>
    public class SeatingLimitBase : SeatingBase, IEquatable<SeatingLimitBase>
    {
        /// <summary>
        /// Ограничение потенциала 
        /// </summary>
        public LimitPotencial Limit { get; set; }

        #region Реализация IEquatable<SeatingLimitBase>
        /// <summary>
        /// Переопределить метод для IEquitable
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(SeatingLimitBase obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return base.Equals(obj) && Equals(obj.Limit, Limit);
        }

        /// <summary>
        /// Goes to the typed overload, so comparing through object agrees with Equals(SeatingLimitBase)
        /// and also compares Limit.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as SeatingLimitBase);
        }

        public override int GetHashCode()
        {
            // Mixes Limit into the base hash; pairs that are equal under the typed Equals also
            // hash equally.
            return base.GetHashCode() * 397 ^ Limit.GetHashCode();
        }
        #endregion
    }
}
