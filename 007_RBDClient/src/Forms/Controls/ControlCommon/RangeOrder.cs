/*
 * Holds one grid row's sort keys (the duplicate value, a compared value and the lock flag) and
 * gives them value equality and matching hashing.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;

    public class RangeOrder : IEquatable<RangeOrder>
    {
        public string DublicateValue { get; set; }

        public object Value { get; set; }

        public bool IsLocked { get; set; }

        public bool Equals(RangeOrder obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Equal only when all three keys match; object.Equals tolerates a null DublicateValue
            // or Value and compares Value by its own Equals, so a boxed 3 equals another boxed 3.
            return object.Equals(obj.DublicateValue, this.DublicateValue) && object.Equals(obj.Value, this.Value) && obj.IsLocked == this.IsLocked;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // An exact type check, so an instance of a derived type is never equal here.
            if (obj.GetType() != typeof(RangeOrder))
            {
                return false;
            }
            return this.Equals((RangeOrder) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = (this.DublicateValue != null ? this.DublicateValue.GetHashCode() : 0);
                // Combines the same three keys that Equals compares, so equal instances hash
                // alike; unchecked lets the multiply by 397 wrap on overflow instead of throwing.
                result = (result * 397) ^ (this.Value != null ? this.Value.GetHashCode() : 0);
                result = result ^ this.IsLocked.GetHashCode();
                return result;
            }
        }

        /// <summary>
        /// Goes through object.Equals, so two nulls compare equal and a single null compares
        /// unequal without a NullReferenceException.
        /// </summary>
        public static bool operator ==(RangeOrder left, RangeOrder right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(RangeOrder left, RangeOrder right)
        {
            return !object.Equals(left, right);
        }
    }
}
