/*
 * Returns null for a valid value and the message text otherwise, so a null result means the check
 * passed.
 */
using System.Linq;

namespace RBD.Client.Common.Attributes
{
    /// <summary>
    /// Значение (если задано) состоит только из цифр.
    /// </summary>
    public class OnlyDigitValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            if (value == null)
            {
                return null;
            }
            var text = value.ToString();
            // "0123" passes and "12 3" fails on the space; char.IsDigit also accepts decimal
            // digits of other scripts.
            if (text.Length > 0 && !text.All(char.IsDigit))
            {
                return "значение должно состоять только из цифр";
            }
            return null;
        }
    }
}
