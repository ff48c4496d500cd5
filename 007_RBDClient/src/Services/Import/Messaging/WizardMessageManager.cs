/*
 * Relays wizard activity to subscribers. Each public method raises one event; the message helpers
 * first wrap the text in the matching WizardMessage subclass and pass it through the private
 * SendMessage to OnMessage. Nothing is queued or stored. Handlers run synchronously on the
 * caller's thread, so an exception thrown in a handler reaches whoever called the Send method.
 */
using System;

namespace RBD.Client.Services.Import.Messaging
{
    public class WizardMessageManager : IMessageSender
    {
        /// <summary>
        /// Every event starts with an empty handler, so raising it with no subscribers does not
        /// throw a NullReferenceException and the methods below need no null checks. Code outside
        /// the class cannot remove that initial handler.
        /// </summary>
        public event Action<WizardMessage> OnMessage = a =>  {  };
        public event Action OnCancelEvent = () => {  };
        public event Action OnSuccesfullyEvent = () => {  };
        public event Action OnFailedEvent = () => {  };
        public event Action<bool> OnCloseEvent = a => {  };
        public event Action<int> OnSetUpProgress = a =>  {  };
        public event Action OnDoProgressStep = () =>  {  };
        public event Action<int> OnOpenWizardStep = a =>  {  };
        public event Action<Type,bool> OnOffStep = (a, b) =>  {  };

        public void SendCancellationEvent()
        {
            OnCancelEvent();
        }

        public void SendFailedEvent()
        {
            OnFailedEvent();
        }

        public void SendSuccesfullyEvent()
        {
            OnSuccesfullyEvent();
        }

        public void SendCloseDialogEvent(bool closeall)
        {
            OnCloseEvent(closeall);
        }

        private void SendMessage(WizardMessage message)
        {
            OnMessage(message);
        }

        public void SendExceptionMessage(string message, Exception ex)
        {
            SendMessage(new ExceptionMessage(message, ex));
        }

        public void SendWarningMessage(string message)
        {
            SendMessage(new WarningMessage(message));
        }

        public void SendInfoMessage(string message)
        {
            SendMessage(new WizardMessage(message));
        }

        public void SendSystemMessage(string message)
        {
            SendMessage(new SystemMessage(message));
        }

        public void SendDialogMessage(string message)
        {
            SendMessage(new DialogMessage(message));
        }

        /// <summary>
        /// maxValue is passed through unchecked, so zero or negative values reach the
        /// OnSetUpProgress subscribers unchanged.
        /// </summary>
        public void SetUpProgress(int maxValue)
        {
            OnSetUpProgress(maxValue);
        }

        public void DoProgressStep()
        {
            OnDoProgressStep();
        }

        public void OpenWizardStep(int number)
        {
            OnOpenWizardStep(number);
        }

        public void OnOffWizardStep(Type steptype, bool skipped)
        {
            OnOffStep(steptype,skipped);
        }
    }
}
