/*
 * Checks one property value against a control value and the whole object array; GroupColumn is
 * settable.
 */
using System.Reflection;

namespace RBD.Client.Common.Attributes {
    public interface ICustomResultSetValidator {
        string GroupColumn { get; set; }

        string Validate(PropertyInfo property, object value, object controlValue, object[] resultSet);
    }
}
