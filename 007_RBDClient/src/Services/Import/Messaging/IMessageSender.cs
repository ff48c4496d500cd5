/*
 * Sources of WizardMessage notifications expose them only through this single event.
 */
using System;


namespace RBD.Client.Services.Import.Messaging
{
    public interface IMessageSender
    {
        event Action<WizardMessage> OnMessage;
    }
}
