/*
 * Form that holds one accreditation editor per tab page, with Close, Save, Delete and Add buttons
 * that only raise events for a presenter to handle. The current item is the editor on the selected
 * page, and view mode disables the whole tab control.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.WorkerControls
{
    /// <summary>
    /// Аккредитации работника ППЭ: вкладка на аккредитацию; добавить, удалить, сохранить показанную.
    /// </summary>
    public class WorkerAccreditationCard : RbdForm, IWorkerAccreditationCard
    {
        private readonly XtraTabControl tabs = new XtraTabControl { Name = "tabs", Dock = DockStyle.Fill };
        private ControlMode currentMode = ControlMode.Edit;

        /// <summary>
        /// Each event starts with an empty handler, so the buttons raise it without a null check.
        /// </summary>
        public event EventHandler OnCancel = delegate { };
        public event EventHandler OnSave = delegate { };
        public event EventHandler OnDelete = delegate { };
        public event EventHandler OnAdd = delegate { };

        public WorkerAccreditationCard()
        {
            Text = "Аккредитация работника ППЭ";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 300);
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // Right-to-left flow puts the first button at the right edge: Закрыть, then Сохранить,
            // Удалить and Добавить going leftwards.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[]
                {
                    Button("btnClose", "Закрыть", (s, e) => OnCancel(this, EventArgs.Empty)),
                    Button("btnSave", "Сохранить", (s, e) => OnSave(this, EventArgs.Empty)),
                    Button("btnDelete", "Удалить", (s, e) => OnDelete(this, EventArgs.Empty)),
                    Button("btnAdd", "Добавить", (s, e) => OnAdd(this, EventArgs.Empty))
                });
            // The filled tabs are added before the bottom panel so the panel keeps its 36 px
            // strip.
            Controls.Add(tabs);
            Controls.Add(buttons);
        }

        private static SimpleButton Button(string name, string text, EventHandler click)
        {
            var button = new SimpleButton { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        public IWorkerAccreditation Item
        {
            get { return CurrentItem; }
        }

        public IWorkerAccreditation CurrentItem
        {
            // Null when there is no page; otherwise the first IWorkerAccreditation control on the
            // selected page, which AddItem makes the page's only control.
            get { return tabs.SelectedTabPage == null ? null : tabs.SelectedTabPage.Controls.OfType<IWorkerAccreditation>().FirstOrDefault(); }
        }

        public int PageCount
        {
            get { return tabs.TabPages.Count; }
        }

        public IWorkerAccreditation AddItem(string caption)
        {
            var item = new WorkerAccreditationControl { Dock = DockStyle.Fill };
            var page = new XtraTabPage { Text = caption };
            page.Controls.Add(item);
            tabs.TabPages.Add(page);
            return item;
        }

        public void SelectPage(IWorkerAccreditation item)
        {
            // Relies on the item being a control placed directly on its tab page, as AddItem does;
            // any other item fails the cast.
            tabs.SelectedTabPage = (XtraTabPage)((Control)item).Parent;
        }

        public void ClearTabPages()
        {
            tabs.TabPages.Clear();
        }

        public void DeletePage()
        {
            // Removes the selected page only; with no pages nothing happens.
            if (tabs.SelectedTabPage != null) tabs.TabPages.Remove(tabs.SelectedTabPage);
        }

        public ControlMode CurrentMode
        {
            get { return currentMode; }
        }

        public void SwitchToMode(ControlMode mode)
        {
            currentMode = mode;
            // Only the tabs are disabled; the buttons stay active in every mode.
            tabs.Enabled = mode != ControlMode.View;
        }
    }
}
