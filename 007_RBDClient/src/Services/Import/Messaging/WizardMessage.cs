/*
 * Defines the messages passed to wizard listeners: a base message with text, an optional exception
 * and a MessageType, plus one subclass per kind. Each subclass constructor runs the base
 * constructor, which sets Info, and then overwrites Type, so a plain WizardMessage is the info
 * kind. Only ExceptionMessage fills Exception; in every other message it stays null.
 */
using System;
using RBD.Client.Services.Import.Common.Enums;

namespace RBD.Client.Services.Import.Messaging
{
    public class WizardMessage
    {
        public string Text { get; set; }

        public Exception Exception { get; set; }

        public MessageType Type { get; set; }

        public WizardMessage(string text)
        {
            Text = text;
            Type = MessageType.Info;
        }
    }

    public class DialogMessage : WizardMessage
    {
        public DialogMessage(string text)
            : base(text)
        {
            Type = MessageType.Dialog;
        }
    }

    public class ExceptionMessage : WizardMessage
    {
        public ExceptionMessage(string text, Exception ex)
            : base(text)
        {
            Exception = ex;
            Type = MessageType.Error;
        }
    }

    public class SystemMessage : WizardMessage
    {
        public SystemMessage(string text)
            : base(text)
        {
            Type = MessageType.System;
        }
    }

    public class WarningMessage : WizardMessage
    {
        public WarningMessage(string text)
            : base(text)
        {
            Type = MessageType.Warning;
        }
    }
}
