/*
 * A dialog that shows counts for the selected participants and lets the user either block their
 * repeat exam registrations with a written reason or lift that block. The caller fills the count
 * setters, reads Reason, and subscribes to OnBlock and OnReleaseBlock. Each action button raises
 * its event and then closes the form. The reason box holds a gray placeholder: clearing the box
 * brings the placeholder back, and clicking the box removes it.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Common;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Dictionaries;
using RBD.Client.Forms.Dictionaries.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;

#endregion

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Access to this form is checked against the block-registration secure object, limited to the
    /// delete, change and advanced permissions.
    /// </summary>
    [SecureAccess(ObjectType = Common.Enums.SecureObjectType.paBlockRegistration,
                  AvailablePermissions = Common.Enums.Permissions.DeleteRecord |
                                         Common.Enums.Permissions.ChangeData | Common.Enums.Permissions.UseAdvanced)]
    public class ParticipantBlockRegistryDialog : RbdForm, IParticipantBlockRegistry, IView
    {
        /// <summary>
        /// Backing delegates for the two public events. Each stays null until something subscribes,
        /// so the click handlers test it before invoking.
        /// </summary>
        private EventHandler _onBlock;
        private EventHandler _onReleaseBlock;


        public ParticipantBlockRegistryDialog()
        {
            InitializeComponent();
            // The handler is attached before the placeholder is assigned, so that assignment runs
            // it and the text starts gray.
            tbReason.EditValueChanged += tbReason_EditValueChanged;
            tbReason.Text = InitReason;
        }

        public string InitReason
        {
            get { return "Введите причину отказа"; }
        }

        /// <summary>
        /// Keeps the placeholder rule. Real, non-empty text turns black. Empty text, or the
        /// placeholder itself, is replaced by the placeholder in gray. For example, if the user
        /// deletes everything, Length is 0 and the box shows the gray placeholder again.
        /// </summary>
        private void tbReason_EditValueChanged(object sender, EventArgs e)
        {
            if (tbReason.Text != InitReason && tbReason.Text.Length > 0)
                tbReason.ForeColor = Color.Black;
            else
            {
                tbReason.ForeColor = Color.Gray;
                tbReason.Text = InitReason;
            }
        }

        /// <summary>
        /// Acts only while the placeholder is shown. The change handler is detached while the box
        /// is emptied; otherwise the empty-text branch would put the placeholder straight back.
        /// </summary>
        private void tbReason_Properties_Click(object sender, EventArgs e)
        {
            if (tbReason.Text != InitReason) return;
            tbReason.EditValueChanged -= tbReason_EditValueChanged;
            tbReason.ForeColor = Color.Black;
            tbReason.Text = "";
            tbReason.EditValueChanged += tbReason_EditValueChanged;
        }

        /// <summary>
        /// Reruns the placeholder check when the editor validates, so leaving the box empty
        /// restores the gray hint.
        /// </summary>
        private void tbReason_Properties_Validating(object sender, CancelEventArgs e)
        {
            tbReason_EditValueChanged(this, e);
        }

        /// <summary>
        /// The count properties are write-only and render their integers into read-only text boxes.
        /// </summary>
        public int Total
        {
            set { tbTotal.Text = value.ToString(); }
        }

        public int Blocked
        {
            set { tbBloked.Text = value.ToString(); }
        }

        public int Seated
        {
            set { tbSeated.Text = value.ToString(); }
        }

        public int Exported
        {
            set { tbExported.Text = value.ToString(); }
        }

        public int Blanks
        {
            set { tbBlanks.Text = value.ToString(); }
        }

        /// <summary>
        /// Trimmed text of the reason box. When nothing was entered this is the placeholder itself,
        /// so callers can compare it with InitReason.
        /// </summary>
        public string Reason
        {
            get { return tbReason.Text.Trim(); }
        }

        public event EventHandler OnBlock
        {
            add { _onBlock += value; }
            remove { _onBlock -= value; }
        }

        public event EventHandler OnReleaseBlock
        {
            add { _onReleaseBlock += value; }
            remove { _onReleaseBlock -= value; }
        }

        /// <summary>
        /// Subscribers run before Close, so they can still read Reason and the counts from the open
        /// form.
        /// </summary>
        private void btBlock_Click(object sender, EventArgs e)
        {
            if (_onBlock != null)
                _onBlock(this, e);
            Close();
        }

        private void btRelease_Click(object sender, EventArgs e)
        {
            if (_onReleaseBlock != null)
                _onReleaseBlock(this, e);
            Close();
        }

        /// <summary>
        /// Opens the reasons dictionary and, on OK, prepends the chosen name unless the text
        /// already contains it. For example, with the placeholder showing and "X" chosen, the box
        /// is cleared with the handler detached and becomes "X " (Reason trims the trailing space).
        /// With text "detail", it becomes "X detail".
        /// </summary>
        private void bt_Reasons_Click(object sender, EventArgs e)
        {
            var dlg = new ReasonsDictionaryControlPresenter(typeof(EditableDictionaryDialog));
            if (dlg.ShowDialog(true) == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(dlg.SelectedItem.Name)) return;
                if (tbReason.Text == InitReason)
                {
                    tbReason.EditValueChanged -= tbReason_EditValueChanged;
                    tbReason.Text = string.Empty;
                    tbReason.EditValueChanged += tbReason_EditValueChanged;
                }
                if (!tbReason.Text.Contains(dlg.SelectedItem.Name))
                    tbReason.Text = dlg.SelectedItem.Name + " " + tbReason.Text;
            }
        }

        #region IView Members

        /// <summary>
        /// The IView members are implemented explicitly and forward to the form's own Load event
        /// and Enabled property.
        /// </summary>
        event EventHandler IView.Load
        {
            add { Load += value; }
            remove { Load -= value; }
        }

        bool IView.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components = null;

        private PanelControl panelControl1;
        private SimpleButton simpleButton1;
        private PanelControl panelControl2;
        private MemoEdit memoEdit1;
        private PictureEdit pictureEdit1;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private MemoEdit memoEdit2;
        private PictureEdit pictureEdit2;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TextEdit tbTotal;
        private TextEdit tbBlanks;
        private TextEdit tbExported;
        private TextEdit tbSeated;
        private PanelControl panelControl11;
        private LabelControl labelControl1;
        private PanelControl panelControl10;
        private LabelControl labelControl7;
        private PanelControl panelControl8;
        private LabelControl labelControl5;
        private PanelControl panelControl6;
        private LabelControl labelControl3;
        private TextEdit tbBloked;
        private PanelControl panelControl5;
        private LabelControl labelControl2;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel3;
        private MemoEdit memoEdit8;
        private SimpleButton btRelease;
        private TableLayoutPanel tableLayoutPanel2;
        private MemoEdit tbReason;
        private MemoEdit memoEdit3;
        private TableLayoutPanel tableLayoutPanel4;
        private PanelControl panelControl9;
        private MemoEdit memoEdit4;
        private LabelControl labelControl6;
        private MemoEdit memoEdit6;
        private MemoEdit memoEdit7;
        private SimpleButton btBlock;
        private PanelControl panelControl7;
        private MemoEdit memoEdit5;
        private LabelControl labelControl4;
        private Panel panel1;
        private SimpleButton bt_Reasons;

        /// <summary>
        /// Disposes the designer component container, when it exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The close button carries DialogResult.Cancel, so it dismisses the
        /// dialog without raising either event. tbReason gets its Click and Validating handlers
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ParticipantBlockRegistryDialog));
            panelControl1 = new PanelControl();
            simpleButton1 = new SimpleButton();
            panelControl2 = new PanelControl();
            groupBox3 = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            btRelease = new SimpleButton();
            memoEdit8 = new MemoEdit();
            groupBox2 = new GroupBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            panelControl7 = new PanelControl();
            memoEdit5 = new MemoEdit();
            labelControl4 = new LabelControl();
            btBlock = new SimpleButton();
            tbReason = new MemoEdit();
            memoEdit3 = new MemoEdit();
            panel1 = new Panel();
            bt_Reasons = new SimpleButton();
            groupBox1 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tbBlanks = new TextEdit();
            tbExported = new TextEdit();
            tbSeated = new TextEdit();
            panelControl11 = new PanelControl();
            labelControl1 = new LabelControl();
            panelControl10 = new PanelControl();
            labelControl7 = new LabelControl();
            panelControl8 = new PanelControl();
            labelControl5 = new LabelControl();
            panelControl6 = new PanelControl();
            labelControl3 = new LabelControl();
            tbBloked = new TextEdit();
            tbTotal = new TextEdit();
            panelControl5 = new PanelControl();
            labelControl2 = new LabelControl();
            panelControl4 = new PanelControl();
            memoEdit2 = new MemoEdit();
            pictureEdit2 = new PictureEdit();
            panelControl3 = new PanelControl();
            memoEdit1 = new MemoEdit();
            pictureEdit1 = new PictureEdit();
            tableLayoutPanel4 = new TableLayoutPanel();
            panelControl9 = new PanelControl();
            memoEdit4 = new MemoEdit();
            labelControl6 = new LabelControl();
            memoEdit6 = new MemoEdit();
            memoEdit7 = new MemoEdit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)memoEdit8.Properties).BeginInit();
            groupBox2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)panelControl7).BeginInit();
            panelControl7.SuspendLayout();
            ((ISupportInitialize)memoEdit5.Properties).BeginInit();
            ((ISupportInitialize)tbReason.Properties).BeginInit();
            ((ISupportInitialize)memoEdit3.Properties).BeginInit();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)tbBlanks.Properties).BeginInit();
            ((ISupportInitialize)tbExported.Properties).BeginInit();
            ((ISupportInitialize)tbSeated.Properties).BeginInit();
            ((ISupportInitialize)panelControl11).BeginInit();
            panelControl11.SuspendLayout();
            ((ISupportInitialize)panelControl10).BeginInit();
            panelControl10.SuspendLayout();
            ((ISupportInitialize)panelControl8).BeginInit();
            panelControl8.SuspendLayout();
            ((ISupportInitialize)panelControl6).BeginInit();
            panelControl6.SuspendLayout();
            ((ISupportInitialize)tbBloked.Properties).BeginInit();
            ((ISupportInitialize)tbTotal.Properties).BeginInit();
            ((ISupportInitialize)panelControl5).BeginInit();
            panelControl5.SuspendLayout();
            ((ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((ISupportInitialize)memoEdit2.Properties).BeginInit();
            ((ISupportInitialize)pictureEdit2.Properties).BeginInit();
            ((ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((ISupportInitialize)memoEdit1.Properties).BeginInit();
            ((ISupportInitialize)pictureEdit1.Properties).BeginInit();
            tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)panelControl9).BeginInit();
            panelControl9.SuspendLayout();
            ((ISupportInitialize)memoEdit4.Properties).BeginInit();
            ((ISupportInitialize)memoEdit6.Properties).BeginInit();
            ((ISupportInitialize)memoEdit7.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(simpleButton1);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new Point(0, 537);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new Padding(0, 0, 15, 0);
            panelControl1.Size = new Size(523, 25);
            panelControl1.TabIndex = 1;
            // 
            // simpleButton1
            // 
            simpleButton1.DialogResult = DialogResult.Cancel;
            simpleButton1.Dock = DockStyle.Right;
            simpleButton1.Location = new Point(433, 0);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(75, 25);
            simpleButton1.TabIndex = 0;
            simpleButton1.Text = "Закрыть";
            // 
            // panelControl2
            // 
            panelControl2.BorderStyle = BorderStyles.NoBorder;
            panelControl2.Controls.Add(groupBox3);
            panelControl2.Controls.Add(groupBox2);
            panelControl2.Controls.Add(groupBox1);
            panelControl2.Controls.Add(panelControl4);
            panelControl2.Controls.Add(panelControl3);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new Point(0, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Padding = new Padding(4, 0, 4, 0);
            panelControl2.Size = new Size(523, 537);
            panelControl2.TabIndex = 2;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tableLayoutPanel3);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(4, 464);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(515, 73);
            groupBox3.TabIndex = 6;
            groupBox3.TabStop = false;
            groupBox3.Text = "Причина блокировки повторных регистраций";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 171F));
            tableLayoutPanel3.Controls.Add(btRelease, 0, 0);
            tableLayoutPanel3.Controls.Add(memoEdit8, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 17);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 97F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 97F));
            tableLayoutPanel3.Size = new Size(509, 53);
            tableLayoutPanel3.TabIndex = 1;
            // 
            // btRelease
            // 
            btRelease.Appearance.Options.UseTextOptions = true;
            btRelease.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            btRelease.Dock = DockStyle.Top;
            btRelease.Location = new Point(341, 3);
            btRelease.Name = "btRelease";
            btRelease.Size = new Size(165, 41);
            btRelease.TabIndex = 7;
            btRelease.Text = "Отменить блокировку регистраций";
            btRelease.Click += btRelease_Click;
            // 
            // memoEdit8
            // 
            memoEdit8.Dock = DockStyle.Fill;
            memoEdit8.EditValue = "После отмены блокировки участника, будет восстановлена, отмененная ранее, регистрация на экзамены дополнительного этапа";
            memoEdit8.Location = new Point(3, 3);
            memoEdit8.Name = "memoEdit8";
            memoEdit8.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit8.Properties.ReadOnly = true;
            memoEdit8.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit8.Size = new Size(332, 91);
            memoEdit8.TabIndex = 1;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tableLayoutPanel2);
            groupBox2.Dock = DockStyle.Top;
            groupBox2.Location = new Point(4, 286);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(515, 178);
            groupBox2.TabIndex = 5;
            groupBox2.TabStop = false;
            groupBox2.Text = "Причина блокировки повторных регистраций";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 171F));
            tableLayoutPanel2.Controls.Add(panelControl7, 0, 2);
            tableLayoutPanel2.Controls.Add(btBlock, 0, 2);
            tableLayoutPanel2.Controls.Add(tbReason, 1, 0);
            tableLayoutPanel2.Controls.Add(memoEdit3, 0, 0);
            tableLayoutPanel2.Controls.Add(panel1, 1, 1);
            tableLayoutPanel2.Location = new Point(3, 16);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 13F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new Size(509, 159);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // panelControl7
            // 
            panelControl7.BorderStyle = BorderStyles.NoBorder;
            panelControl7.Controls.Add(memoEdit5);
            panelControl7.Controls.Add(labelControl4);
            panelControl7.Dock = DockStyle.Fill;
            panelControl7.Location = new Point(3, 127);
            panelControl7.Name = "panelControl7";
            panelControl7.Padding = new Padding(0, 2, 4, 0);
            panelControl7.Size = new Size(332, 29);
            panelControl7.TabIndex = 10;
            // 
            // memoEdit5
            // 
            memoEdit5.Dock = DockStyle.Fill;
            memoEdit5.EditValue = "При необходимости, отказ в регистрации может быть впечатан в уведомление участника";
            memoEdit5.Location = new Point(0, 2);
            memoEdit5.Name = "memoEdit5";
            memoEdit5.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit5.Properties.ReadOnly = true;
            memoEdit5.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit5.Size = new Size(328, 27);
            memoEdit5.TabIndex = 3;
            // 
            // labelControl4
            // 
            labelControl4.Dock = DockStyle.Right;
            labelControl4.Location = new Point(328, 2);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(0, 13);
            labelControl4.TabIndex = 2;
            // 
            // btBlock
            // 
            btBlock.Dock = DockStyle.Top;
            btBlock.Location = new Point(341, 127);
            btBlock.Name = "btBlock";
            btBlock.Size = new Size(165, 26);
            btBlock.TabIndex = 9;
            btBlock.Text = "Заблокировать регистрацию";
            btBlock.Click += btBlock_Click;
            // 
            // tbReason
            // 
            tbReason.Dock = DockStyle.Fill;
            tbReason.EditValue = "Введите причину отказа";
            tbReason.Location = new Point(341, 3);
            tbReason.Name = "tbReason";
            tbReason.Properties.Appearance.BackColor = Color.White;
            tbReason.Properties.Appearance.ForeColor = Color.Gray;
            tbReason.Properties.Appearance.Options.UseBackColor = true;
            tbReason.Properties.Appearance.Options.UseForeColor = true;
            tbReason.Properties.BorderStyle = BorderStyles.Simple;
            tbReason.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            tbReason.Properties.Click += tbReason_Properties_Click;
            tbReason.Properties.Validating += tbReason_Properties_Validating;
            tbReason.Size = new Size(165, 84);
            tbReason.TabIndex = 2;
            // 
            // memoEdit3
            // 
            memoEdit3.Dock = DockStyle.Fill;
            memoEdit3.EditValue = resources.GetString("memoEdit3.EditValue");
            memoEdit3.Location = new Point(3, 3);
            memoEdit3.Name = "memoEdit3";
            memoEdit3.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit3.Properties.ReadOnly = true;
            memoEdit3.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit3.Size = new Size(332, 84);
            memoEdit3.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.Controls.Add(bt_Reasons);
            panel1.Location = new Point(341, 93);
            panel1.Name = "panel1";
            panel1.Size = new Size(165, 28);
            panel1.TabIndex = 11;
            // 
            // bt_Reasons
            // 
            bt_Reasons.Dock = DockStyle.Top;
            bt_Reasons.Location = new Point(0, 0);
            bt_Reasons.Name = "bt_Reasons";
            bt_Reasons.Size = new Size(165, 22);
            bt_Reasons.TabIndex = 10;
            bt_Reasons.Text = "Типовые причины";
            bt_Reasons.Click += bt_Reasons_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(4, 126);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(515, 160);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Количество выбранных участников";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 172F));
            tableLayoutPanel1.Controls.Add(tbBlanks, 1, 4);
            tableLayoutPanel1.Controls.Add(tbExported, 1, 3);
            tableLayoutPanel1.Controls.Add(tbSeated, 1, 2);
            tableLayoutPanel1.Controls.Add(panelControl11, 0, 0);
            tableLayoutPanel1.Controls.Add(panelControl10, 0, 4);
            tableLayoutPanel1.Controls.Add(panelControl8, 0, 3);
            tableLayoutPanel1.Controls.Add(panelControl6, 0, 2);
            tableLayoutPanel1.Controls.Add(tbBloked, 1, 1);
            tableLayoutPanel1.Controls.Add(tbTotal, 1, 0);
            tableLayoutPanel1.Controls.Add(panelControl5, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 17);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel1.Size = new Size(509, 140);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tbBlanks
            // 
            tbBlanks.Dock = DockStyle.Fill;
            tbBlanks.Location = new Point(340, 115);
            tbBlanks.Name = "tbBlanks";
            tbBlanks.Properties.AppearanceReadOnly.BackColor = Color.White;
            tbBlanks.Properties.AppearanceReadOnly.ForeColor = Color.Black;
            tbBlanks.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            tbBlanks.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            tbBlanks.Properties.ReadOnly = true;
            tbBlanks.Size = new Size(166, 20);
            tbBlanks.TabIndex = 12;
            // 
            // tbExported
            // 
            tbExported.Dock = DockStyle.Fill;
            tbExported.Location = new Point(340, 87);
            tbExported.Name = "tbExported";
            tbExported.Properties.AppearanceReadOnly.BackColor = Color.White;
            tbExported.Properties.AppearanceReadOnly.ForeColor = Color.Black;
            tbExported.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            tbExported.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            tbExported.Properties.ReadOnly = true;
            tbExported.Size = new Size(166, 20);
            tbExported.TabIndex = 11;
            // 
            // tbSeated
            // 
            tbSeated.Dock = DockStyle.Fill;
            tbSeated.Location = new Point(340, 59);
            tbSeated.Name = "tbSeated";
            tbSeated.Properties.AppearanceReadOnly.BackColor = Color.White;
            tbSeated.Properties.AppearanceReadOnly.ForeColor = Color.Black;
            tbSeated.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            tbSeated.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            tbSeated.Properties.ReadOnly = true;
            tbSeated.Size = new Size(166, 20);
            tbSeated.TabIndex = 10;
            // 
            // panelControl11
            // 
            panelControl11.BorderStyle = BorderStyles.NoBorder;
            panelControl11.Controls.Add(labelControl1);
            panelControl11.Dock = DockStyle.Fill;
            panelControl11.Location = new Point(3, 3);
            panelControl11.Name = "panelControl11";
            panelControl11.Padding = new Padding(0, 2, 4, 0);
            panelControl11.Size = new Size(331, 22);
            panelControl11.TabIndex = 9;
            // 
            // labelControl1
            // 
            labelControl1.Dock = DockStyle.Right;
            labelControl1.Location = new Point(186, 2);
            labelControl1.Name = "labelControl1";
            labelControl1.Padding = new Padding(0, 2, 4, 0);
            labelControl1.Size = new Size(145, 15);
            labelControl1.TabIndex = 2;
            labelControl1.Text = "Всего выбрано участников:";
            // 
            // panelControl10
            // 
            panelControl10.BorderStyle = BorderStyles.NoBorder;
            panelControl10.Controls.Add(labelControl7);
            panelControl10.Dock = DockStyle.Fill;
            panelControl10.Location = new Point(3, 115);
            panelControl10.Name = "panelControl10";
            panelControl10.Padding = new Padding(0, 2, 4, 0);
            panelControl10.Size = new Size(331, 22);
            panelControl10.TabIndex = 8;
            // 
            // labelControl7
            // 
            labelControl7.Dock = DockStyle.Right;
            labelControl7.Location = new Point(80, 2);
            labelControl7.Name = "labelControl7";
            labelControl7.Padding = new Padding(0, 2, 4, 0);
            labelControl7.Size = new Size(251, 15);
            labelControl7.TabIndex = 2;
            labelControl7.Text = "Из них имеют бланки (блокировка невозможна):";
            // 
            // panelControl8
            // 
            panelControl8.BorderStyle = BorderStyles.NoBorder;
            panelControl8.Controls.Add(labelControl5);
            panelControl8.Dock = DockStyle.Fill;
            panelControl8.Location = new Point(3, 87);
            panelControl8.Name = "panelControl8";
            panelControl8.Padding = new Padding(0, 2, 4, 0);
            panelControl8.Size = new Size(331, 22);
            panelControl8.TabIndex = 6;
            // 
            // labelControl5
            // 
            labelControl5.Dock = DockStyle.Right;
            labelControl5.Location = new Point(68, 2);
            labelControl5.Name = "labelControl5";
            labelControl5.Padding = new Padding(0, 2, 4, 0);
            labelControl5.Size = new Size(263, 15);
            labelControl5.TabIndex = 2;
            labelControl5.Text = "Из них переданы в ППЭ (блокировка невозможна):";
            // 
            // panelControl6
            // 
            panelControl6.BorderStyle = BorderStyles.NoBorder;
            panelControl6.Controls.Add(labelControl3);
            panelControl6.Dock = DockStyle.Fill;
            panelControl6.Location = new Point(3, 59);
            panelControl6.Name = "panelControl6";
            panelControl6.Padding = new Padding(0, 2, 4, 0);
            panelControl6.Size = new Size(331, 22);
            panelControl6.TabIndex = 4;
            // 
            // labelControl3
            // 
            labelControl3.Dock = DockStyle.Right;
            labelControl3.Location = new Point(96, 2);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(231, 13);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "Из них рассажены (блокировка невозможна):";
            // 
            // tbBloked
            // 
            tbBloked.Dock = DockStyle.Fill;
            tbBloked.Location = new Point(340, 31);
            tbBloked.Name = "tbBloked";
            tbBloked.Properties.AppearanceReadOnly.BackColor = Color.White;
            tbBloked.Properties.AppearanceReadOnly.ForeColor = Color.Black;
            tbBloked.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            tbBloked.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            tbBloked.Properties.ReadOnly = true;
            tbBloked.Size = new Size(166, 20);
            tbBloked.TabIndex = 3;
            // 
            // tbTotal
            // 
            tbTotal.Dock = DockStyle.Fill;
            tbTotal.Location = new Point(340, 3);
            tbTotal.Name = "tbTotal";
            tbTotal.Properties.AppearanceReadOnly.BackColor = Color.White;
            tbTotal.Properties.AppearanceReadOnly.ForeColor = Color.Black;
            tbTotal.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            tbTotal.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            tbTotal.Properties.ReadOnly = true;
            tbTotal.Size = new Size(166, 20);
            tbTotal.TabIndex = 0;
            // 
            // panelControl5
            // 
            panelControl5.BorderStyle = BorderStyles.NoBorder;
            panelControl5.Controls.Add(labelControl2);
            panelControl5.Dock = DockStyle.Fill;
            panelControl5.Location = new Point(3, 31);
            panelControl5.Name = "panelControl5";
            panelControl5.Padding = new Padding(0, 2, 4, 0);
            panelControl5.Size = new Size(331, 22);
            panelControl5.TabIndex = 2;
            // 
            // labelControl2
            // 
            labelControl2.Dock = DockStyle.Right;
            labelControl2.Location = new Point(183, 2);
            labelControl2.Name = "labelControl2";
            labelControl2.Padding = new Padding(0, 2, 4, 0);
            labelControl2.Size = new Size(148, 15);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Из них, уже заблокировано:";
            // 
            // panelControl4
            // 
            panelControl4.BorderStyle = BorderStyles.NoBorder;
            panelControl4.Controls.Add(memoEdit2);
            panelControl4.Controls.Add(pictureEdit2);
            panelControl4.Dock = DockStyle.Top;
            panelControl4.Location = new Point(4, 58);
            panelControl4.Name = "panelControl4";
            panelControl4.Padding = new Padding(5);
            panelControl4.Size = new Size(515, 68);
            panelControl4.TabIndex = 3;
            // 
            // memoEdit2
            // 
            memoEdit2.Dock = DockStyle.Fill;
            memoEdit2.EditValue = "Участников предварительно можно найти средствами поиска, например, имеющих результаты по основному или досрочному этапу по данным РБД";
            memoEdit2.Location = new Point(34, 5);
            memoEdit2.Name = "memoEdit2";
            memoEdit2.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit2.Properties.ReadOnly = true;
            memoEdit2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit2.Size = new Size(476, 58);
            memoEdit2.TabIndex = 1;
            // 
            // pictureEdit2
            // 
            pictureEdit2.Dock = DockStyle.Left;
            pictureEdit2.EditValue = global::RBD.Client.Properties.Resources.info;
            pictureEdit2.Location = new Point(5, 5);
            pictureEdit2.Name = "pictureEdit2";
            pictureEdit2.Properties.Appearance.BackColor = Color.Transparent;
            pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit2.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit2.Size = new Size(29, 58);
            pictureEdit2.TabIndex = 0;
            // 
            // panelControl3
            // 
            panelControl3.BorderStyle = BorderStyles.NoBorder;
            panelControl3.Controls.Add(memoEdit1);
            panelControl3.Controls.Add(pictureEdit1);
            panelControl3.Dock = DockStyle.Top;
            panelControl3.Location = new Point(4, 0);
            panelControl3.Name = "panelControl3";
            panelControl3.Padding = new Padding(5);
            panelControl3.Size = new Size(515, 58);
            panelControl3.TabIndex = 2;
            // 
            // memoEdit1
            // 
            memoEdit1.Dock = DockStyle.Fill;
            memoEdit1.EditValue = "Блокировка повторных регистраций выполняется для участников дополнительного\r\nэтапа, которые не имеют права сдавать экзамены в дополнительный сроки.";
            memoEdit1.Location = new Point(34, 5);
            memoEdit1.Name = "memoEdit1";
            memoEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit1.Properties.ReadOnly = true;
            memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit1.Size = new Size(476, 48);
            memoEdit1.TabIndex = 1;
            // 
            // pictureEdit1
            // 
            pictureEdit1.Dock = DockStyle.Left;
            pictureEdit1.EditValue = global::RBD.Client.Properties.Resources.info;
            pictureEdit1.Location = new Point(5, 5);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.Appearance.BackColor = Color.Transparent;
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit1.Size = new Size(29, 48);
            pictureEdit1.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 171F));
            tableLayoutPanel4.Controls.Add(panelControl9, 0, 2);
            tableLayoutPanel4.Controls.Add(memoEdit6, 1, 0);
            tableLayoutPanel4.Location = new Point(0, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 3;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.Size = new Size(200, 100);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // panelControl9
            // 
            panelControl9.BorderStyle = BorderStyles.NoBorder;
            panelControl9.Controls.Add(memoEdit4);
            panelControl9.Controls.Add(labelControl6);
            panelControl9.Dock = DockStyle.Fill;
            panelControl9.Location = new Point(3, 43);
            panelControl9.Name = "panelControl9";
            panelControl9.Padding = new Padding(0, 2, 4, 0);
            panelControl9.Size = new Size(23, 54);
            panelControl9.TabIndex = 7;
            // 
            // memoEdit4
            // 
            memoEdit4.Dock = DockStyle.Fill;
            memoEdit4.EditValue = "При необходимости, отказ в регистрации может быть впечатан в уведомление участника";
            memoEdit4.Location = new Point(0, 2);
            memoEdit4.Name = "memoEdit4";
            memoEdit4.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit4.Properties.ReadOnly = true;
            memoEdit4.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit4.Size = new Size(19, 52);
            memoEdit4.TabIndex = 3;
            // 
            // labelControl6
            // 
            labelControl6.Dock = DockStyle.Right;
            labelControl6.Location = new Point(19, 2);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(0, 52);
            labelControl6.TabIndex = 2;
            // 
            // memoEdit6
            // 
            memoEdit6.Dock = DockStyle.Fill;
            memoEdit6.EditValue = "Введите причину отказа";
            memoEdit6.Location = new Point(32, 3);
            memoEdit6.Name = "memoEdit6";
            memoEdit6.Properties.Appearance.BackColor = Color.White;
            memoEdit6.Properties.Appearance.ForeColor = Color.Gray;
            memoEdit6.Properties.Appearance.Options.UseBackColor = true;
            memoEdit6.Properties.Appearance.Options.UseForeColor = true;
            memoEdit6.Properties.BorderStyle = BorderStyles.Simple;
            memoEdit6.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit6.Properties.Click += tbReason_Properties_Click;
            memoEdit6.Properties.Validating += tbReason_Properties_Validating;
            memoEdit6.Size = new Size(165, 14);
            memoEdit6.TabIndex = 2;
            // 
            // memoEdit7
            // 
            memoEdit7.Dock = DockStyle.Fill;
            memoEdit7.EditValue = resources.GetString("memoEdit7.EditValue");
            memoEdit7.Location = new Point(3, 3);
            memoEdit7.Name = "memoEdit7";
            memoEdit7.Properties.BorderStyle = BorderStyles.NoBorder;
            memoEdit7.Properties.ReadOnly = true;
            memoEdit7.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memoEdit7.Size = new Size(155, 80);
            memoEdit7.TabIndex = 1;
            // 
            // ParticipantBlockRegistryDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(523, 562);
            Controls.Add(panelControl2);
            Controls.Add(panelControl1);
            Name = "ParticipantBlockRegistryDialog";
            Text = "Блокировка повторных регистраций на экзамен";
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            ((ISupportInitialize)memoEdit8.Properties).EndInit();
            groupBox2.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)panelControl7).EndInit();
            panelControl7.ResumeLayout(false);
            panelControl7.PerformLayout();
            ((ISupportInitialize)memoEdit5.Properties).EndInit();
            ((ISupportInitialize)tbReason.Properties).EndInit();
            ((ISupportInitialize)memoEdit3.Properties).EndInit();
            panel1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)tbBlanks.Properties).EndInit();
            ((ISupportInitialize)tbExported.Properties).EndInit();
            ((ISupportInitialize)tbSeated.Properties).EndInit();
            ((ISupportInitialize)panelControl11).EndInit();
            panelControl11.ResumeLayout(false);
            panelControl11.PerformLayout();
            ((ISupportInitialize)panelControl10).EndInit();
            panelControl10.ResumeLayout(false);
            panelControl10.PerformLayout();
            ((ISupportInitialize)panelControl8).EndInit();
            panelControl8.ResumeLayout(false);
            panelControl8.PerformLayout();
            ((ISupportInitialize)panelControl6).EndInit();
            panelControl6.ResumeLayout(false);
            panelControl6.PerformLayout();
            ((ISupportInitialize)tbBloked.Properties).EndInit();
            ((ISupportInitialize)tbTotal.Properties).EndInit();
            ((ISupportInitialize)panelControl5).EndInit();
            panelControl5.ResumeLayout(false);
            panelControl5.PerformLayout();
            ((ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            ((ISupportInitialize)memoEdit2.Properties).EndInit();
            ((ISupportInitialize)pictureEdit2.Properties).EndInit();
            ((ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ((ISupportInitialize)memoEdit1.Properties).EndInit();
            ((ISupportInitialize)pictureEdit1.Properties).EndInit();
            tableLayoutPanel4.ResumeLayout(false);
            ((ISupportInitialize)panelControl9).EndInit();
            panelControl9.ResumeLayout(false);
            panelControl9.PerformLayout();
            ((ISupportInitialize)memoEdit4.Properties).EndInit();
            ((ISupportInitialize)memoEdit6.Properties).EndInit();
            ((ISupportInitialize)memoEdit7.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
