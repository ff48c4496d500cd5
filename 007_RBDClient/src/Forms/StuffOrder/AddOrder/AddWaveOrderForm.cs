/*
 * Dialog for creating an order on a wave. The user picks one entry from a fixed drop-down list and
 * presses «Создать», which only raises OnCreateOrder and leaves the dialog open, so the subscriber
 * reads SelectedWave and acts on it. BindWaves fills the list and SelectedWave reads it back, both
 * through AddStuffOrderForm's static helpers, so the list has to be bound before a selection can
 * be read. «Отмена» closes the dialog with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    /// <summary>
    /// Создание заявки на этап (IAddWaveOrder): выбор этапа и «Создать».
    /// </summary>
    public class AddWaveOrderForm : RbdForm, IAddWaveOrder
    {
        /// <summary>
        /// DropDownList lets the user pick only bound items, with no typed text; each item shows
        /// its Name and is valued by its ID.
        /// </summary>
        private readonly ComboBox _waves = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };

        /// <summary>
        /// Starts with an empty handler, so the Create click can raise it without a null check even
        /// when nobody subscribed.
        /// </summary>
        public event EventHandler OnCreateOrder = delegate { };

        public AddWaveOrderForm()
        {
            Text = "Создание заявки на этап";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = "Этап", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(_waves, 1, 0);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var create = new Button { Text = "Создать", AutoSize = true };
            // Create has no DialogResult, so neither its click nor Enter (it is the AcceptButton)
            // closes the form; the form stays open after raising the event.
            create.Click += (s, e) => OnCreateOrder(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { cancel, create });

            // The fill table is added before the bottom-docked button strip: WinForms docks the
            // last-added control first, so the strip takes the bottom and the table fills the
            // rest.
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = create;
            CancelButton = cancel;
        }

        public int? SelectedWave
        {
            get { return AddStuffOrderForm.Selected(_waves); }
        }

        public void BindWaves(IEnumerable<INameEntity<int>> waves)
        {
            AddStuffOrderForm.Bind(_waves, waves);
        }
    }
}
