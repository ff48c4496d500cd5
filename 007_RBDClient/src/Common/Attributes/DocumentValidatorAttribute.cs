/*
 * Checks a property that holds a Document. A null or non-Document value gives an error text;
 * otherwise the messages from CheckDocument(true) are joined into one string.
 */
namespace RBD.Client.Common.Attributes
{
    using System.Collections.Generic;

    using Domain.Extensions;
    using Domain.Nested;

    public class DocumentValidatorAttribute : CustomPropertyValidator
    {
        public override string Validate(object value)
        {
            var doc = value as Document;

            if (doc == null)
            {
                return "документ не определен";
            }

            var messages = new MessageList();

            messages.AddRange(doc.CheckDocument(true));

            // With no messages the result is null, which means valid.
            return messages.HasMessages ? messages.ToString() : null;
        }
    }
}
