namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
	partial class ParticipantSearchAnswersControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.twoBadResultsLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.tb_ResultPartAllOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.resultTypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.bt_Close = new DevExpress.XtraEditors.SimpleButton();
			this.tb_PartAll = new DevExpress.XtraEditors.TextEdit();
			this.tb_PartAllOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.tb_PartC = new DevExpress.XtraEditors.TextEdit();
			this.tb_PartCOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.tb_PartB = new DevExpress.XtraEditors.TextEdit();
			this.tb_PartBOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.tb_PartA = new DevExpress.XtraEditors.TextEdit();
			this.tb_PartAOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.cb_MinDegree = new DevExpress.XtraEditors.LookUpEdit();
			this.cb_CompleteOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.tb_Ball = new DevExpress.XtraEditors.TextEdit();
			this.tb_Complete = new DevExpress.XtraEditors.TextEdit();
			this.lbMinDegree = new DevExpress.XtraEditors.LabelControl();
			this.cb_BallOperator = new DevExpress.XtraEditors.LookUpEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.lbBallOperator = new DevExpress.XtraEditors.LabelControl();
			this.tb_VariantNumber = new DevExpress.XtraEditors.TextEdit();
			this.cb_Status = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.twoBadResultsLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_ResultPartAllOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultTypeComboBoxEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAll.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAllOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartC.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartCOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartBOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartA.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_MinDegree.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_CompleteOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Ball.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Complete.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_BallOperator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_Status.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.twoBadResultsLookUpEdit);
			this.panelControl1.Controls.Add(this.labelControl10);
			this.panelControl1.Controls.Add(this.tb_ResultPartAllOperator);
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Controls.Add(this.resultTypeComboBoxEdit);
			this.panelControl1.Controls.Add(this.textEdit1);
			this.panelControl1.Controls.Add(this.labelControl7);
			this.panelControl1.Controls.Add(this.panelControl3);
			this.panelControl1.Controls.Add(this.tb_PartAll);
			this.panelControl1.Controls.Add(this.tb_PartAllOperator);
			this.panelControl1.Controls.Add(this.labelControl11);
			this.panelControl1.Controls.Add(this.labelControl8);
			this.panelControl1.Controls.Add(this.tb_PartC);
			this.panelControl1.Controls.Add(this.tb_PartCOperator);
			this.panelControl1.Controls.Add(this.labelControl5);
			this.panelControl1.Controls.Add(this.tb_PartB);
			this.panelControl1.Controls.Add(this.tb_PartBOperator);
			this.panelControl1.Controls.Add(this.labelControl9);
			this.panelControl1.Controls.Add(this.tb_PartA);
			this.panelControl1.Controls.Add(this.tb_PartAOperator);
			this.panelControl1.Controls.Add(this.labelControl3);
			this.panelControl1.Controls.Add(this.cb_MinDegree);
			this.panelControl1.Controls.Add(this.cb_CompleteOperator);
			this.panelControl1.Controls.Add(this.tb_Ball);
			this.panelControl1.Controls.Add(this.tb_Complete);
			this.panelControl1.Controls.Add(this.lbMinDegree);
			this.panelControl1.Controls.Add(this.cb_BallOperator);
			this.panelControl1.Controls.Add(this.labelControl4);
			this.panelControl1.Controls.Add(this.lbBallOperator);
			this.panelControl1.Controls.Add(this.tb_VariantNumber);
			this.panelControl1.Controls.Add(this.cb_Status);
			this.panelControl1.Controls.Add(this.labelControl6);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(100, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(944, 92);
			this.panelControl1.TabIndex = 0;
			this.panelControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl1_Paint);
			// 
			// twoBadResultsLookUpEdit
			// 
			this.twoBadResultsLookUpEdit.Location = new System.Drawing.Point(801, 66);
			this.twoBadResultsLookUpEdit.Name = "twoBadResultsLookUpEdit";
			this.twoBadResultsLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.twoBadResultsLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.twoBadResultsLookUpEdit.Properties.DropDownRows = 3;
			this.twoBadResultsLookUpEdit.Properties.NullText = "";
			this.twoBadResultsLookUpEdit.Properties.ShowHeader = false;
			this.twoBadResultsLookUpEdit.Size = new System.Drawing.Size(61, 20);
			this.twoBadResultsLookUpEdit.TabIndex = 75;
			// 
			// labelControl10
			// 
			this.labelControl10.Appearance.Options.UseTextOptions = true;
			this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl10.Location = new System.Drawing.Point(457, 69);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(333, 13);
			this.labelControl10.TabIndex = 74;
			this.labelControl10.Text = "Имеет повторно полученный неудовлетворительный результат:";
			// 
			// tb_ResultPartAllOperator
			// 
			this.tb_ResultPartAllOperator.Location = new System.Drawing.Point(278, 66);
			this.tb_ResultPartAllOperator.Name = "tb_ResultPartAllOperator";
			this.tb_ResultPartAllOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.tb_ResultPartAllOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tb_ResultPartAllOperator.Properties.DropDownRows = 3;
			this.tb_ResultPartAllOperator.Properties.NullText = "";
			this.tb_ResultPartAllOperator.Properties.ShowHeader = false;
			this.tb_ResultPartAllOperator.Size = new System.Drawing.Size(45, 20);
			this.tb_ResultPartAllOperator.TabIndex = 73;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl2.Location = new System.Drawing.Point(368, 69);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(55, 13);
			this.labelControl2.TabIndex = 72;
			this.labelControl2.Text = "предметам";
			// 
			// resultTypeComboBoxEdit
			// 
			this.resultTypeComboBoxEdit.Location = new System.Drawing.Point(106, 66);
			this.resultTypeComboBoxEdit.Name = "resultTypeComboBoxEdit";
			this.resultTypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.resultTypeComboBoxEdit.Properties.Items.AddRange(new object[] {
            "",
            "Положительный",
            "Неудовлетворительный",
            "Любой"});
			this.resultTypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.resultTypeComboBoxEdit.Size = new System.Drawing.Size(166, 20);
			this.resultTypeComboBoxEdit.TabIndex = 71;
			// 
			// textEdit1
			// 
			this.textEdit1.Location = new System.Drawing.Point(327, 66);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.Mask.EditMask = "\\d{1}";
			this.textEdit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.textEdit1.Properties.MaxLength = 1;
			this.textEdit1.Size = new System.Drawing.Size(35, 20);
			this.textEdit1.TabIndex = 69;
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl7.Location = new System.Drawing.Point(6, 69);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(91, 13);
			this.labelControl7.TabIndex = 70;
			this.labelControl7.Text = "Имеет результат:";
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.bt_Close);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl3.Location = new System.Drawing.Point(924, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(20, 92);
			this.panelControl3.TabIndex = 56;
			// 
			// bt_Close
			// 
			this.bt_Close.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.bt_Close.Dock = System.Windows.Forms.DockStyle.Top;
			this.bt_Close.Image = global::RBD.Client.Properties.Resources.stop;
			this.bt_Close.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.bt_Close.Location = new System.Drawing.Point(0, 0);
			this.bt_Close.Name = "bt_Close";
			this.bt_Close.Size = new System.Drawing.Size(20, 23);
			this.bt_Close.TabIndex = 22;
			this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
			// 
			// tb_PartAll
			// 
			this.tb_PartAll.Location = new System.Drawing.Point(695, 6);
			this.tb_PartAll.Name = "tb_PartAll";
			this.tb_PartAll.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_PartAll.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_PartAll.Size = new System.Drawing.Size(54, 20);
			this.tb_PartAll.TabIndex = 54;
			// 
			// tb_PartAllOperator
			// 
			this.tb_PartAllOperator.Location = new System.Drawing.Point(646, 6);
			this.tb_PartAllOperator.Name = "tb_PartAllOperator";
			this.tb_PartAllOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.tb_PartAllOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tb_PartAllOperator.Properties.DropDownRows = 3;
			this.tb_PartAllOperator.Properties.NullText = "";
			this.tb_PartAllOperator.Properties.ShowHeader = false;
			this.tb_PartAllOperator.Size = new System.Drawing.Size(45, 20);
			this.tb_PartAllOperator.TabIndex = 53;
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Options.UseTextOptions = true;
			this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl11.Location = new System.Drawing.Point(352, 39);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(32, 13);
			this.labelControl11.TabIndex = 55;
			this.labelControl11.Text = "Баллы";
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl8.Location = new System.Drawing.Point(577, 6);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(63, 26);
			this.labelControl8.TabIndex = 55;
			this.labelControl8.Text = "Первичный\r\nбалл, всего:";
			// 
			// tb_PartC
			// 
			this.tb_PartC.Location = new System.Drawing.Point(797, 36);
			this.tb_PartC.Name = "tb_PartC";
			this.tb_PartC.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_PartC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_PartC.Size = new System.Drawing.Size(54, 20);
			this.tb_PartC.TabIndex = 51;
			// 
			// tb_PartCOperator
			// 
			this.tb_PartCOperator.Location = new System.Drawing.Point(748, 36);
			this.tb_PartCOperator.Name = "tb_PartCOperator";
			this.tb_PartCOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.tb_PartCOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tb_PartCOperator.Properties.DropDownRows = 3;
			this.tb_PartCOperator.Properties.NullText = "";
			this.tb_PartCOperator.Properties.ShowHeader = false;
			this.tb_PartCOperator.Size = new System.Drawing.Size(45, 20);
			this.tb_PartCOperator.TabIndex = 50;
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl5.Location = new System.Drawing.Point(612, 39);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(131, 13);
			this.labelControl5.TabIndex = 52;
			this.labelControl5.Text = "по развернутым ответам:";
			// 
			// tb_PartB
			// 
			this.tb_PartB.Location = new System.Drawing.Point(555, 36);
			this.tb_PartB.Name = "tb_PartB";
			this.tb_PartB.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_PartB.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_PartB.Size = new System.Drawing.Size(49, 20);
			this.tb_PartB.TabIndex = 47;
			// 
			// tb_PartBOperator
			// 
			this.tb_PartBOperator.Location = new System.Drawing.Point(504, 36);
			this.tb_PartBOperator.Name = "tb_PartBOperator";
			this.tb_PartBOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.tb_PartBOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tb_PartBOperator.Properties.DropDownRows = 3;
			this.tb_PartBOperator.Properties.NullText = "";
			this.tb_PartBOperator.Properties.ShowHeader = false;
			this.tb_PartBOperator.Size = new System.Drawing.Size(43, 20);
			this.tb_PartBOperator.TabIndex = 46;
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl9.Location = new System.Drawing.Point(390, 39);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(106, 13);
			this.labelControl9.TabIndex = 49;
			this.labelControl9.Text = "по кратким ответам:";
			// 
			// tb_PartA
			// 
			this.tb_PartA.Location = new System.Drawing.Point(868, 36);
			this.tb_PartA.Name = "tb_PartA";
			this.tb_PartA.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_PartA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_PartA.Size = new System.Drawing.Size(41, 20);
			this.tb_PartA.TabIndex = 45;
			this.tb_PartA.Visible = false;
			// 
			// tb_PartAOperator
			// 
			this.tb_PartAOperator.Location = new System.Drawing.Point(817, 36);
			this.tb_PartAOperator.Name = "tb_PartAOperator";
			this.tb_PartAOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.tb_PartAOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.tb_PartAOperator.Properties.DropDownRows = 3;
			this.tb_PartAOperator.Properties.NullText = "";
			this.tb_PartAOperator.Properties.ShowHeader = false;
			this.tb_PartAOperator.Size = new System.Drawing.Size(45, 20);
			this.tb_PartAOperator.TabIndex = 44;
			this.tb_PartAOperator.Visible = false;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl3.Location = new System.Drawing.Point(800, 39);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(11, 13);
			this.labelControl3.TabIndex = 48;
			this.labelControl3.Text = "А:";
			this.labelControl3.Visible = false;
			// 
			// cb_MinDegree
			// 
			this.cb_MinDegree.Location = new System.Drawing.Point(67, 36);
			this.cb_MinDegree.Name = "cb_MinDegree";
			this.cb_MinDegree.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cb_MinDegree.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cb_MinDegree.Properties.DropDownRows = 3;
			this.cb_MinDegree.Properties.NullText = "";
			this.cb_MinDegree.Properties.ShowHeader = false;
			this.cb_MinDegree.Size = new System.Drawing.Size(108, 20);
			this.cb_MinDegree.TabIndex = 43;
			// 
			// cb_CompleteOperator
			// 
			this.cb_CompleteOperator.Location = new System.Drawing.Point(241, 36);
			this.cb_CompleteOperator.Name = "cb_CompleteOperator";
			this.cb_CompleteOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cb_CompleteOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cb_CompleteOperator.Properties.DropDownRows = 3;
			this.cb_CompleteOperator.Properties.NullText = "";
			this.cb_CompleteOperator.Properties.ShowHeader = false;
			this.cb_CompleteOperator.Size = new System.Drawing.Size(53, 20);
			this.cb_CompleteOperator.TabIndex = 43;
			// 
			// tb_Ball
			// 
			this.tb_Ball.Location = new System.Drawing.Point(460, 6);
			this.tb_Ball.Name = "tb_Ball";
			this.tb_Ball.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_Ball.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_Ball.Size = new System.Drawing.Size(105, 20);
			this.tb_Ball.TabIndex = 42;
			// 
			// tb_Complete
			// 
			this.tb_Complete.Location = new System.Drawing.Point(300, 36);
			this.tb_Complete.Name = "tb_Complete";
			this.tb_Complete.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_Complete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_Complete.Size = new System.Drawing.Size(46, 20);
			this.tb_Complete.TabIndex = 32;
			// 
			// lbMinDegree
			// 
			this.lbMinDegree.Appearance.Options.UseTextOptions = true;
			this.lbMinDegree.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lbMinDegree.Location = new System.Drawing.Point(6, 34);
			this.lbMinDegree.Name = "lbMinDegree";
			this.lbMinDegree.Size = new System.Drawing.Size(59, 26);
			this.lbMinDegree.TabIndex = 38;
			this.lbMinDegree.Text = "Мин. порог\r\nпреодолен:";
			// 
			// cb_BallOperator
			// 
			this.cb_BallOperator.Location = new System.Drawing.Point(409, 6);
			this.cb_BallOperator.Name = "cb_BallOperator";
			this.cb_BallOperator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cb_BallOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cb_BallOperator.Properties.DropDownRows = 3;
			this.cb_BallOperator.Properties.NullText = "";
			this.cb_BallOperator.Properties.ShowHeader = false;
			this.cb_BallOperator.Size = new System.Drawing.Size(45, 20);
			this.cb_BallOperator.TabIndex = 34;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl4.Location = new System.Drawing.Point(4, 6);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(58, 26);
			this.labelControl4.TabIndex = 37;
			this.labelControl4.Text = "Статус \r\nобработки:";
			// 
			// lbBallOperator
			// 
			this.lbBallOperator.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lbBallOperator.Appearance.Options.UseTextOptions = true;
			this.lbBallOperator.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lbBallOperator.Location = new System.Drawing.Point(354, 6);
			this.lbBallOperator.Name = "lbBallOperator";
			this.lbBallOperator.Size = new System.Drawing.Size(49, 26);
			this.lbBallOperator.TabIndex = 36;
			this.lbBallOperator.Text = "Тестовый\r\nбалл:";
			// 
			// tb_VariantNumber
			// 
			this.tb_VariantNumber.Location = new System.Drawing.Point(805, 6);
			this.tb_VariantNumber.Name = "tb_VariantNumber";
			this.tb_VariantNumber.Properties.Mask.EditMask = "\\d{1,}";
			this.tb_VariantNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.tb_VariantNumber.Size = new System.Drawing.Size(57, 20);
			this.tb_VariantNumber.TabIndex = 30;
			// 
			// cb_Status
			// 
			this.cb_Status.Location = new System.Drawing.Point(67, 6);
			this.cb_Status.Name = "cb_Status";
			this.cb_Status.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.cb_Status.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cb_Status.Size = new System.Drawing.Size(279, 20);
			this.cb_Status.TabIndex = 33;
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl6.Location = new System.Drawing.Point(181, 34);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(56, 26);
			this.labelControl6.TabIndex = 35;
			this.labelControl6.Text = "Выполнено \r\n(%):";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.Location = new System.Drawing.Point(757, 3);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(42, 26);
			this.labelControl1.TabIndex = 31;
			this.labelControl1.Text = "Вариант\r\n(№):";
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.label7);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(100, 92);
			this.panelControl2.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Dock = System.Windows.Forms.DockStyle.Left;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Padding = new System.Windows.Forms.Padding(0, 27, 0, 0);
			this.label7.Size = new System.Drawing.Size(77, 40);
			this.label7.TabIndex = 65;
			this.label7.Text = "Результаты";
			// 
			// ParticipantSearchAnswersControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelControl2);
			this.Name = "ParticipantSearchAnswersControl";
			this.Size = new System.Drawing.Size(1044, 92);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.twoBadResultsLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_ResultPartAllOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultTypeComboBoxEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAll.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAllOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartC.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartCOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartBOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartA.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_PartAOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_MinDegree.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_CompleteOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Ball.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Complete.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_BallOperator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_Status.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.LookUpEdit cb_CompleteOperator;
		private DevExpress.XtraEditors.TextEdit tb_Ball;
		private DevExpress.XtraEditors.TextEdit tb_Complete;
		private DevExpress.XtraEditors.LabelControl lbMinDegree;
		private DevExpress.XtraEditors.LookUpEdit cb_BallOperator;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl lbBallOperator;
		private DevExpress.XtraEditors.TextEdit tb_VariantNumber;
		private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Status;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit tb_PartAll;
		private DevExpress.XtraEditors.LookUpEdit tb_PartAllOperator;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.TextEdit tb_PartC;
		private DevExpress.XtraEditors.LookUpEdit tb_PartCOperator;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.TextEdit tb_PartB;
		private DevExpress.XtraEditors.LookUpEdit tb_PartBOperator;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.TextEdit tb_PartA;
		private DevExpress.XtraEditors.LookUpEdit tb_PartAOperator;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LookUpEdit cb_MinDegree;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.SimpleButton bt_Close;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit resultTypeComboBoxEdit;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LookUpEdit tb_ResultPartAllOperator;
		private DevExpress.XtraEditors.LookUpEdit twoBadResultsLookUpEdit;
		private DevExpress.XtraEditors.LabelControl labelControl10;
	}
}
