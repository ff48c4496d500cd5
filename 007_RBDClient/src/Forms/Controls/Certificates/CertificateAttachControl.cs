/*
 * Dialog for choosing who a token is attached to: a radio group picks a station worker or a
 * Valnoren employee, and only the matching one of two button edits is enabled. The station worker
 * edit gets its value only through its button, while the other edit also takes typed text. Both
 * edit buttons raise the one OnStationWorkerClick event, and the subscriber checks WorkerType to
 * open the right list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Certificates.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Certificates
{
    /// <summary>
    /// Прикрепление токена: держатель — работник ППЭ или сотрудник РЦОИ (выбор из списка или ФИО,
    /// введённое в поле). Доступно поле того вида, который отмечен.
    /// </summary>
    public class CertificateAttachControl : RbdForm, MVP.ICertificateAttachControl
    {
        private readonly RadioGroup rb_WorkerType;
        private readonly ButtonEdit workerButtonEdit;
        private readonly ButtonEdit valnorenWorkerButtonEdit;

        public CertificateAttachControl()
        {
            Text = "Прикрепление токена";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(421, 110);

            // Item 0 is the station worker and item 1 the Valnoren employee, and WorkerType maps
            // these indexes both ways.
            rb_WorkerType = new RadioGroup { Location = new Point(10, 5), Size = new Size(128, 70) };
            rb_WorkerType.Properties.Items.AddRange(new[]
                                                        {
                                                            new RadioGroupItem(0, "Работник ППЭ"),
                                                            new RadioGroupItem(1, "Сотрудник РЦОИ")
                                                        });
            rb_WorkerType.SelectedIndex = 0;
            // The handler is subscribed after the initial index is set and before the edits exist,
            // so it never runs against unset fields; the constructor applies the initial enabled
            // state at its end.
            rb_WorkerType.SelectedIndexChanged += (s, e) => ApplyWorkerType();

            workerButtonEdit = new ButtonEdit { Location = new Point(150, 15), Size = new Size(261, 20) };
            // Typing is off, so this edit is filled only from the button's list.
            workerButtonEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            workerButtonEdit.ButtonClick += (s, e) => RaiseWorkerClick();
            valnorenWorkerButtonEdit = new ButtonEdit { Location = new Point(150, 48), Size = new Size(261, 20) };
            // This uses the same event as the other button; only the enabled edit's button can be
            // clicked, which is why WorkerType is enough to tell them apart.
            valnorenWorkerButtonEdit.ButtonClick += (s, e) => RaiseWorkerClick();

            var ok = new SimpleButton { Text = "Выбрать", DialogResult = DialogResult.OK, Location = new Point(229, 80), Size = new Size(91, 26) };
            var close = new SimpleButton { Text = "Закрыть", DialogResult = DialogResult.Cancel, Location = new Point(325, 80), Size = new Size(91, 26) };
            Controls.AddRange(new Control[] { rb_WorkerType, workerButtonEdit, valnorenWorkerButtonEdit, ok, close });
            AcceptButton = ok;
            CancelButton = close;
            ApplyWorkerType();
        }

        private void ApplyWorkerType()
        {
            valnorenWorkerButtonEdit.Enabled = WorkerType == SelectWorkerType.ValnorenEmployee;
            workerButtonEdit.Enabled = WorkerType != SelectWorkerType.ValnorenEmployee;
        }

        private void RaiseWorkerClick()
        {
            // With no subscriber the event field is null, and calling it would throw.
            if (OnStationWorkerClick != null)
                OnStationWorkerClick(this, EventArgs.Empty);
        }

        public INameEntity<Guid> StationWorker
        {
            get { return workerButtonEdit.EditValue as INameEntity<Guid>; }
            set { workerButtonEdit.EditValue = value; }
        }

        /// <summary>
        /// Сотрудник РЦОИ из списка; null, если ФИО введено вручную
        /// </summary>
        public INameEntity<Guid> ValnorenWorker
        {
            get { return valnorenWorkerButtonEdit.EditValue as INameEntity<Guid>; }
            set { valnorenWorkerButtonEdit.EditValue = value; }
        }

        /// <summary>
        /// ФИО сотрудника РЦОИ: выбранного из списка или введённое в поле
        /// </summary>
        public string ValnorenWorkerFio
        {
            get
            {
                var worker = ValnorenWorker;
                // A list entry gives its Name; otherwise the typed text is trimmed, with null read
                // as empty, so "  abc " yields "abc".
                return worker != null ? worker.Name : (valnorenWorkerButtonEdit.Text ?? string.Empty).Trim();
            }
            // After a string is written here, ValnorenWorker reads null, because a string is not
            // an INameEntity<Guid>.
            set { valnorenWorkerButtonEdit.EditValue = value; }
        }

        public SelectWorkerType WorkerType
        {
            // Any index other than 1, including -1 for no selection, reads as a station worker.
            get { return rb_WorkerType.SelectedIndex == 1 ? SelectWorkerType.ValnorenEmployee : SelectWorkerType.StationWorker; }
            // ApplyWorkerType is called directly because SelectedIndexChanged does not fire when
            // the index already has the requested value.
            set { rb_WorkerType.SelectedIndex = value == SelectWorkerType.ValnorenEmployee ? 1 : 0; ApplyWorkerType(); }
        }

        public event EventHandler OnStationWorkerClick;
    }
}
