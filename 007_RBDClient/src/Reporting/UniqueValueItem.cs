/*
 * Holds a value with an optional group value. Items are compared by the text of both, so items
 * built from different objects with the same string form count as equal.
 */
using System;
using RBD.Client.Utils;

namespace RBD.Client.Reporting
{
    public class UniqueValueItem : IEquatable<UniqueValueItem>
    {
        public UniqueValueItem(object value, object groupValue)
        {
            Value = value;
            GroupValue = groupValue;
        }

        public object Value { get; set; }

        public object GroupValue { get; set; }

        public bool Equals(UniqueValueItem other)
        {
            if (other == null) return false;
            if (Value.ToString() != other.Value.ToString()) return false;
            // Two null group values match; a null group value and a set one do not.
            if (GroupValue == null && other.GroupValue == null) return true;
            if (GroupValue != null && other.GroupValue != null)
            {
                return GroupValue.ToString() == other.GroupValue.ToString();
            }
            return false;

        }

        public override bool Equals(object obj)
        {
            return Equals(obj as UniqueValueItem);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public bool IsNotEmpty()
        {
            // Text made only of whitespace counts as empty.
            return Value != null && !string.IsNullOrEmpty(Value.ToString().Trim());
        }
    }



}
