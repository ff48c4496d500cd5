/*
 * Validate takes any single value and returns its result as a string.
 */
namespace RBD.Client.Common.Attributes {
    public interface ICustomPropertyValidator {
        string Validate(object value);
    }
}
