/*
 * Validates a DocumentEntity property by gathering the messages from CheckDocument; a null result
 * means the document is valid.
 */
using System.ComponentModel.DataAnnotations;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Common.Attributes
{
	public class DocumentEntityValidatorAttribute : CustomPropertyValidator
	{
		public override string Validate(object value)
		{
			// A null value or one that is not a DocumentEntity gets the 'document not defined'
			// message, so CheckDocument is never called on null.
			DocumentEntity document = value as DocumentEntity;
			if (document == null)
				return "документ не определен";			
			var errorMessages = new MessageList();
			errorMessages.AddRange(document.CheckDocument());
			if (errorMessages.HasMessages)
				return errorMessages.ToString();
			return null;
		}
	}
}
