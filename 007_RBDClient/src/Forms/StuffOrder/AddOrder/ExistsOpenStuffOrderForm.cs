/*
 * Modal confirmation that offers to open the existing order instead of creating a new one; it
 * raises no events, and the caller reads the answer from the dialog result. «Открыть заявку» and
 * Enter give DialogResult.OK, «Отмена» and Esc give DialogResult.Cancel, and either button closes
 * the dialog when it is shown modally.
 */
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    /// <summary>
    /// Предупреждение о том, что на выбранные экзамен и технологию уже есть открытая заявка:
    /// «Открыть заявку» (OK) открывает её, «Отмена» возвращает к выбору экзамена.
    /// </summary>
    public class ExistsOpenStuffOrderForm : RbdForm
    {
        public ExistsOpenStuffOrderForm()
        {
            Text = "Заявка на тиражирование";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var message = new Label
                {
                    Dock = DockStyle.Fill,
                    Padding = new Padding(8),
                    Text = "На выбранные экзамен и технологию уже существует открытая заявка. " +
                           "Новая заявка не будет создана. Открыть существующую заявку?"
                };

            // Right-to-left flow puts the first-added «Отмена» at the right edge and «Открыть
            // заявку» to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var open = new Button { Text = "Открыть заявку", AutoSize = true, DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, open });

            // The fill label goes in before the bottom-docked strip, so the strip is docked first
            // and the label takes the remaining space.
            Controls.Add(message);
            Controls.Add(buttons);
            AcceptButton = open;
            CancelButton = cancel;
        }
    }
}
