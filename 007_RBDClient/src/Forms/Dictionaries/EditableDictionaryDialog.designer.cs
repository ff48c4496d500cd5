namespace RBD.Client.Forms.Dictionaries
{
	partial class EditableDictionaryDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
	        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
	        this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
	        this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
	        this.grid = new DevExpress.XtraGrid.GridControl();
	        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
	        this.bt_Select = new DevExpress.XtraEditors.SimpleButton();
	        this.panel1 = new System.Windows.Forms.Panel();
	        this.bt_Cnacel = new DevExpress.XtraEditors.SimpleButton();
	        this.bt_AddNewRow = new DevExpress.XtraEditors.SimpleButton();
	        this.bt_DeleteRow = new DevExpress.XtraEditors.SimpleButton();
	        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
	        this.panel1.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // gridView
	        // 
	        this.gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
	        this.gridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
	        this.gridView.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
	        this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
	        this.gridView.Appearance.EvenRow.Options.UseBorderColor = true;
	        this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
	        this.gridView.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
	        this.gridView.Appearance.OddRow.Options.UseBackColor = true;
	        this.gridView.Appearance.OddRow.Options.UseBorderColor = true;
	        this.gridView.Appearance.OddRow.Options.UseImage = true;
	        this.gridView.Appearance.Row.Options.UseBackColor = true;
	        this.gridView.Appearance.Row.Options.UseBorderColor = true;
	        this.gridView.Appearance.Row.Options.UseImage = true;
	        this.gridView.Appearance.Row.Options.UseTextOptions = true;
	        this.gridView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
	        this.gridView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
	        this.gridView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
	        this.gridView.Appearance.RowSeparator.Options.UseBackColor = true;
	        this.gridView.Appearance.RowSeparator.Options.UseBorderColor = true;
	        this.gridView.ColumnPanelRowHeight = 35;
	        this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
	            this.FChoose});
	        this.gridView.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
	        this.gridView.DetailHeight = 390;
	        this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
	        this.gridView.GridControl = this.grid;
	        this.gridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
	        this.gridView.Name = "gridView";
	        this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
	        this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
	        this.gridView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
	        this.gridView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
	        this.gridView.OptionsCustomization.AllowColumnMoving = false;
	        this.gridView.OptionsCustomization.AllowGroup = false;
	        this.gridView.OptionsDetail.EnableMasterViewMode = false;
	        this.gridView.OptionsMenu.EnableColumnMenu = false;
	        this.gridView.OptionsMenu.EnableFooterMenu = false;
	        this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
	        this.gridView.OptionsNavigation.AutoFocusNewRow = true;
	        this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
	        this.gridView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
	        this.gridView.OptionsView.ColumnAutoWidth = false;
	        this.gridView.OptionsView.EnableAppearanceEvenRow = true;
	        this.gridView.OptionsView.EnableAppearanceOddRow = true;
	        this.gridView.OptionsView.RowAutoHeight = true;
	        this.gridView.OptionsView.ShowDetailButtons = false;
	        this.gridView.OptionsView.ShowGroupPanel = false;
	        this.gridView.OptionsView.ShowIndicator = false;
	        // 
	        // FChoose
	        // 
	        this.FChoose.ColumnEdit = this.repositoryItemCheckEdit1;
	        this.FChoose.FieldName = "Choose";
	        this.FChoose.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
	        this.FChoose.MaxWidth = 25;
	        this.FChoose.MinWidth = 25;
	        this.FChoose.Name = "FChoose";
	        this.FChoose.OptionsColumn.AllowEdit = false;
	        this.FChoose.OptionsColumn.FixedWidth = true;
	        this.FChoose.OptionsColumn.ShowCaption = false;
	        this.FChoose.OptionsFilter.AllowAutoFilter = false;
	        this.FChoose.OptionsFilter.AllowFilter = false;
	        this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
	        this.FChoose.Visible = true;
	        this.FChoose.VisibleIndex = 0;
	        this.FChoose.Width = 25;
	        // 
	        // repositoryItemCheckEdit1
	        // 
	        this.repositoryItemCheckEdit1.AutoHeight = false;
	        this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
	        // 
	        // grid
	        // 
	        this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.grid.EmbeddedNavigator.Buttons.Append.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
	        this.grid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.Next.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
	        this.grid.EmbeddedNavigator.Buttons.Remove.Visible = false;
	        this.grid.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
	        this.grid.Location = new System.Drawing.Point(0, 0);
	        this.grid.MainView = this.gridView;
	        this.grid.Name = "grid";
	        this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
	            this.repositoryItemCheckEdit1});
	        this.grid.Size = new System.Drawing.Size(653, 302);
	        this.grid.TabIndex = 9;
	        this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
	            this.gridView,
	            this.gridView1});
	        // 
	        // gridView1
	        // 
	        this.gridView1.GridControl = this.grid;
	        this.gridView1.Name = "gridView1";
	        // 
	        // bt_Select
	        // 
	        this.bt_Select.DialogResult = System.Windows.Forms.DialogResult.OK;
	        this.bt_Select.Dock = System.Windows.Forms.DockStyle.Left;
	        this.bt_Select.Location = new System.Drawing.Point(0, 5);
	        this.bt_Select.Name = "bt_Select";
	        this.bt_Select.Size = new System.Drawing.Size(75, 30);
	        this.bt_Select.TabIndex = 4;
	        this.bt_Select.Text = "Выбрать";
	        // 
	        // panel1
	        // 
	        this.panel1.Controls.Add(this.bt_Cnacel);
	        this.panel1.Controls.Add(this.bt_AddNewRow);
	        this.panel1.Controls.Add(this.bt_DeleteRow);
	        this.panel1.Controls.Add(this.bt_Select);
	        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
	        this.panel1.Location = new System.Drawing.Point(0, 302);
	        this.panel1.Name = "panel1";
	        this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
	        this.panel1.Size = new System.Drawing.Size(653, 40);
	        this.panel1.TabIndex = 8;
	        // 
	        // bt_Cnacel
	        // 
	        this.bt_Cnacel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.bt_Cnacel.Dock = System.Windows.Forms.DockStyle.Left;
	        this.bt_Cnacel.Location = new System.Drawing.Point(75, 5);
	        this.bt_Cnacel.Name = "bt_Cnacel";
	        this.bt_Cnacel.Size = new System.Drawing.Size(75, 30);
	        this.bt_Cnacel.TabIndex = 8;
	        this.bt_Cnacel.Text = "Закрыть";
	        // 
	        // bt_AddNewRow
	        // 
	        this.bt_AddNewRow.Dock = System.Windows.Forms.DockStyle.Right;
	        this.bt_AddNewRow.Location = new System.Drawing.Point(376, 5);
	        this.bt_AddNewRow.Name = "bt_AddNewRow";
	        this.bt_AddNewRow.Size = new System.Drawing.Size(152, 30);
	        this.bt_AddNewRow.TabIndex = 7;
	        this.bt_AddNewRow.Text = "Добавить новую запись";
	        this.bt_AddNewRow.Click += new System.EventHandler(this.bt_AddNewRow_Click);
	        // 
	        // bt_DeleteRow
	        // 
	        this.bt_DeleteRow.Dock = System.Windows.Forms.DockStyle.Right;
	        this.bt_DeleteRow.Location = new System.Drawing.Point(528, 5);
	        this.bt_DeleteRow.Name = "bt_DeleteRow";
	        this.bt_DeleteRow.Size = new System.Drawing.Size(125, 30);
	        this.bt_DeleteRow.TabIndex = 6;
	        this.bt_DeleteRow.Text = "Удалить запись";
	        this.bt_DeleteRow.Click += new System.EventHandler(this.bt_DeleteRow_Click);
	        // 
	        // EditableDictionaryDialog
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.ClientSize = new System.Drawing.Size(653, 342);
	        this.Controls.Add(this.grid);
	        this.Controls.Add(this.panel1);
	        this.MinimizeBox = false;
	        this.MinimumSize = new System.Drawing.Size(600, 200);
	        this.Name = "EditableDictionaryDialog";
	        this.ShowInTaskbar = false;
	        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	        this.Text = "[Заголовок]";
	        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
	        this.panel1.ResumeLayout(false);
	        this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn FChoose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.GridControl grid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.SimpleButton bt_Select;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.SimpleButton bt_AddNewRow;
		private DevExpress.XtraEditors.SimpleButton bt_DeleteRow;
		private DevExpress.XtraEditors.SimpleButton bt_Cnacel;
	}
}
