/*
 * Shows wizard messages from the shared message manager in a history list, newest first, and
 * writes them to the log. The constructor subscribes to the manager's event and unsubscribes when
 * the control is disposed. Every message goes through the private onMessage delegate, which always
 * includes ShowMessage plus any handlers added through OnMessage. CreateAndLogItem decides per
 * message type whether to pop up a box, log it, or add a list item.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Components;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.Common.Controls {
    public partial class WizardProgressControl : UserControl {
        /// <summary>
        /// Handlers added here run with ShowMessage on the UI thread for every message.
        /// </summary>
        public event Action<WizardMessage> OnMessage {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onMessage += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onMessage -= value; }
        }

        private Action<WizardMessage> onMessage;
        private object locker = new object();

        /// <summary>
        /// Adding ShowMessage last makes it run after handlers attached before construction
        /// finishes.
        /// </summary>
        public WizardProgressControl() {
            InitializeComponent();
            MessageManager.OnMessage += this.MessageManager_OnMessage;
            Disposed += (sender, e) => MessageManager.OnMessage -= this.MessageManager_OnMessage;
            onMessage += ShowMessage;
        }

        /// <summary>
        /// Messages raised off the UI thread are marshaled with Invoke, so list updates happen on
        /// the control's thread.
        /// </summary>
        private void MessageManager_OnMessage(WizardMessage message) {
            if(InvokeRequired)
                Invoke(onMessage, message);
            else
                onMessage(message);
        }

        /// <summary>
        /// Lines come out newest first, because ShowMessage inserts each item at index 0.
        /// </summary>
        public string ImportLog {
            get {
                var sb = new System.Text.StringBuilder();
                foreach (ImageListBoxItem item in ctrl_History.Items) {
                    sb.Append(item.Value + "\n");
                }
                return sb.ToString();
            }
        }

        private void ShowMessage(WizardMessage message) {
            lock (locker) {
                var item = CreateAndLogItem(message);
                if (item != null) {
                    // Inserting at the top keeps the latest message visible.
                    ctrl_History.Items.Insert(0, item);
                }
                // Обработка сообщений.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns null for Dialog messages, so nothing is added to the history. For other types,
        /// the image index is the numeric value of the message type.
        /// </summary>
        private ImageListBoxItem CreateAndLogItem(WizardMessage message) {
            switch (message.Type) {
                case MessageType.Dialog:
                    XtraMessageBox.Show("Внимание!\n\n" + message.Text, "Сообщение", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return null;
                case MessageType.Info:
                case MessageType.System:
                    var text = string.Format("Сообщение: {0} (время: {1})", message.Text, DateTime.Now.ToLongTimeString());
                    Logger.GetLogger().Info(text);
                    return new ImageListBoxItem(text, (int)message.Type);
                case MessageType.Warning:
                    var text1 = string.Format("Внимание! {0} (время: {1})", message.Text,
                        DateTime.Now.ToLongTimeString());
                    Logger.GetLogger().Error(text1);
                    return new ImageListBoxItem(text1, (int) message.Type);
                case MessageType.Error:
                    // When there is no exception, the details part is an empty string.
                    var text2 = string.Format("Ошибка: {0}" + (message.Exception != null ? ", Детализация:" : "") + " {1} (время: {2})", message.Text, message.With(x => x.Exception).Return(x => x.Message, ""), DateTime.Now.ToLongTimeString());
                    Logger.GetLogger().Error(text2, message.Exception);
                    if (message.Exception != null) {
                        XtraMessageBox.Show("Произошла ошибка!\n\n" + message.Exception.Message + "\n\n* Подробное описание ошибки смотрите в лог файле", "Сообщение об ошибке", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A message that carries an exception also tells the manager to close the
                        // dialog, after the user dismisses the error box.
                        MessageManager.SendCloseDialogEvent(true);
                    }
                    return new ImageListBoxItem(text2, (int)message.Type);
                default:
                    // Unknown types are still listed, using image index 2.
                    return new ImageListBoxItem("Неизвестный тип сообщения!", 2);
            }            
        }

        /// <summary>
        /// Resolved again on every access instead of being cached in a field.
        /// </summary>
        private static WizardMessageManager MessageManager { get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); } }
    }
}
