/*
 * Requires a property's text, when present, to pass the IsFullNameCyrillic check.
 */
using System.ComponentModel.DataAnnotations;
using RBD.Client.Domain;
using RBD.Common;

namespace RBD.Client.Common.Attributes
{
    /// <summary>
    /// Свойство должно быть на русском
    /// </summary>
    public class FullNameCyrillicValidator : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            // Null passes, so this validator does not make the property required; any other value
            // is checked through its ToString text.
            if (value == null) return null;
            if (!value.ToString().IsFullNameCyrillic())
                return "должно быть набрано на русском";
            return null;
        }
    }
}
