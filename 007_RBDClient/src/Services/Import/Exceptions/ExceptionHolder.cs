/*
 * Collects import messages of several kinds in one list and stores each message only once. Errors
 * and warnings are pushed to the wizard message manager as they are added. Subclasses such as
 * DeserializedData gain the list and its add and query methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.Exceptions
{
	public class ExceptionHolder : IExceptionHolder
	{
		public virtual bool HasErrors
		{
			// Counts every stored entry, so infos and warnings also make this true.
			get { return Errors.Count > 0; }
		}

		public List<ImportMessage> Errors
		{
			get { return _errors; }
			set
			{
				// A null assignment is ignored, keeping the list non-null.
				if (value != null) _errors = value;
			}
		}

		private List<ImportMessage> _errors = new List<ImportMessage>();

		public void AddError(string message, Exception exception)
		{
			var errorMessage = new ImportMessage(message, exception);
			// Duplicates are detected by ImportMessage equality, yet the message is still sent to
			// the manager when an equal one was already stored.
			if (!_errors.Contains(errorMessage)) _errors.Add(errorMessage);

			if (errorMessage.Exception != null)
				MessageManager.SendExceptionMessage(errorMessage.Message, errorMessage.Exception);
			else
				MessageManager.SendWarningMessage(errorMessage.Message);
		}

		public void AddWarning(string message, bool showMessage = true, bool autoApplyAllowed = true)
		{
			var warningMessage = new ImportMessage(message) { AutoApplyAllowed = autoApplyAllowed };
			if (!_errors.Contains(warningMessage)) _errors.Add(warningMessage);

			if (showMessage) MessageManager.SendWarningMessage(warningMessage.Message);
		}

		public void AddDangerousError(string message)
		{
			// Stored without notifying the message manager; GetDangerousMessages returns the texts
			// of these entries.
			var warningMessage = new ImportMessage(message, null, ImportMessageType.DangerousError);
			if (!_errors.Contains(warningMessage)) _errors.Add(warningMessage);
		}

		public void AddInfo(string message)
		{
			var infoMessage = new ImportMessage(message);
			if (!_errors.Contains(infoMessage)) _errors.Add(infoMessage);
		}

		public void AddInfo(string[] messages)
		{
			foreach (var message in messages)
			{
				AddInfo(message);
			}
		}

		public ICollection<string> GetDangerousMessages()
		{
			return _errors
				.Where(x => x.MessageType == ImportMessageType.DangerousError)
				.Select(x => x.Message)
				.ToArray();
		}

		public void RemoveInfo(string message)
		{
			var idleMessage = new ImportMessage(message);
			// Removes one stored entry equal to a plain message built from the same text.
			if (_errors.Contains(idleMessage)) _errors.Remove(idleMessage);
		}

		public static WizardMessageManager MessageManager
		{
			// Resolved from the wizard manager container on each access.
			get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
		}
	}
}
