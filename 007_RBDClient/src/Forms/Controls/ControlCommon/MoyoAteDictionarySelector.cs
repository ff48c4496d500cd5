/*
 * The view half of the МСУ/АТЕ selector: a two-item radio group docked left beside a multiselect
 * dictionary selector that fills the rest. It exposes the selector, maps the radio index to
 * SelectorType, and turns every index change into OnGovernmentAreaChange for the presenter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class MoyoAteDictionarySelector : XtraUserControl, IMoyoAteDictionarySelector
    {
        private DictionarySelector dictionarySelector;
        private RadioGroup cb_selectorType;
        private IContainer components = null;

        #region IMoyoAteDictionarySelector impl

        public event EventHandler OnGovernmentAreaChange;

        public DictionarySelector Selector
        {
            get { return dictionarySelector; }
        }

        public ExamMainFilterType SelectorType
        {
            // Index 0 reads as Government; any other index, including -1 with nothing selected,
            // reads as 1 (Area). The setter casts the enum straight to an index, so enum values
            // must match the item order 0 and 1.
            get { return (ExamMainFilterType) (cb_selectorType.SelectedIndex == 0 ? 0 : 1); }
            set { cb_selectorType.SelectedIndex = (int) value; }
        }

        /// <summary>
        /// Explicit implementation routes the interface's Visible to the control's own Visible.
        /// </summary>
        bool IMoyoAteDictionarySelector.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion

        public MoyoAteDictionarySelector()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so the initial EditValue = 0 raises no change.
            cb_selectorType.SelectedIndexChanged += GovernmentAreaChange;
        }

        private void GovernmentAreaChange(object sender, EventArgs e)
        {
            if (OnGovernmentAreaChange != null)
                OnGovernmentAreaChange(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dictionarySelector = new DictionarySelector();
            cb_selectorType = new RadioGroup();
            ((ISupportInitialize)(cb_selectorType.Properties)).BeginInit();
            SuspendLayout();
            // 
            // dictionarySelector
            // 
            dictionarySelector.AllowMultiselect = true;
            dictionarySelector.Dock = DockStyle.Fill;
            dictionarySelector.IsChanged = false;
            dictionarySelector.Location = new Point(112, 0);
            dictionarySelector.Name = "dictionarySelector";
            dictionarySelector.Presenter = null;
            dictionarySelector.Selections = null;
            dictionarySelector.SingleSelection = null;
            dictionarySelector.Size = new Size(288, 28);
            dictionarySelector.TabIndex = 2;
            dictionarySelector.Title = null;
            dictionarySelector.UndefinedText = null;
            // 
            // cb_selectorType
            // 
            cb_selectorType.Dock = DockStyle.Left;
            cb_selectorType.EditValue = 0;
            cb_selectorType.Location = new Point(0, 0);
            cb_selectorType.Name = "cb_selectorType";
            cb_selectorType.Properties.Appearance.BackColor = Color.Transparent;
            cb_selectorType.Properties.Appearance.Options.UseBackColor = true;
            cb_selectorType.Properties.BorderStyle = BorderStyles.NoBorder;
            cb_selectorType.Properties.Items.AddRange(new[]
                {
                    new RadioGroupItem(0, "МСУ"),
                    new RadioGroupItem(1, "АТЕ")
                });
            cb_selectorType.Size = new Size(112, 28);
            cb_selectorType.TabIndex = 3;
            // 
            // MoyoAteDictionarySelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dictionarySelector);
            Controls.Add(cb_selectorType);
            Name = "MoyoAteDictionarySelector";
            Size = new Size(400, 28);
            ((ISupportInitialize)(cb_selectorType.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
