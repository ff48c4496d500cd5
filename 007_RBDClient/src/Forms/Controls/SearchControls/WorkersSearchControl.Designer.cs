namespace RBD.Client.Forms.Controls.SearchControls
{
	partial class WorkersSearchControl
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.workerSearchOY = new RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems.WorkerSearchOYControl();
			this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.workerSearchPersonal = new RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems.WorkerSearchPersonalControl();
			this.navBarGroupControlContainer5 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.workerSearchSubject = new RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems.WorkerSearchSubjectControl();
			this.navBarGroupControlContainer6 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.workerSearchExam = new RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems.WorkerSearchExamControl();
			this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup5 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroup6 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroupControlContainer4 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.workerSearchParam = new RBD.Client.Forms.Controls.SearchControls.WorkerSearchItems.WorkerSearchParamControl();
			this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
			this.navBarControl1.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.navBarGroupControlContainer2.SuspendLayout();
			this.navBarGroupControlContainer5.SuspendLayout();
			this.navBarGroupControlContainer6.SuspendLayout();
			this.SuspendLayout();
			// 
			// navBarControl1
			// 
			this.navBarControl1.ActiveGroup = this.navBarGroup1;
			this.navBarControl1.ContentButtonHint = null;
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer2);
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer5);
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer6);
			this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2,
            this.navBarGroup5,
            this.navBarGroup6});
			this.navBarControl1.Location = new System.Drawing.Point(0, 0);
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.OptionsNavPane.ExpandedWidth = 688;
			this.navBarControl1.Size = new System.Drawing.Size(722, 637);
			this.navBarControl1.TabIndex = 0;
			this.navBarControl1.Text = "navBarControl1";
			this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.StandardSkinExplorerBarViewInfoRegistrator("iMaginary");
			this.navBarControl1.GroupExpanded += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl1_GroupExpanded);
			this.navBarControl1.GroupCollapsed += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl1_GroupCollapsed);
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "Место работы";
			this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupClientHeight = 90;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.workerSearchOY);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(720, 89);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// 
			// workerSearchOY
			// 
			this.workerSearchOY.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workerSearchOY.Location = new System.Drawing.Point(0, 0);
			this.workerSearchOY.Name = "workerSearchOY";
			this.workerSearchOY.Size = new System.Drawing.Size(720, 89);
			this.workerSearchOY.TabIndex = 0;
			// 
			// navBarGroupControlContainer2
			// 
			this.navBarGroupControlContainer2.Controls.Add(this.workerSearchPersonal);
			this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
			this.navBarGroupControlContainer2.Size = new System.Drawing.Size(720, 135);
			this.navBarGroupControlContainer2.TabIndex = 1;
			// 
			// workerSearchPersonal
			// 
			this.workerSearchPersonal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workerSearchPersonal.Location = new System.Drawing.Point(0, 0);
			this.workerSearchPersonal.Name = "workerSearchPersonal";
			this.workerSearchPersonal.Size = new System.Drawing.Size(720, 135);
			this.workerSearchPersonal.TabIndex = 0;
			// 
			// navBarGroupControlContainer5
			// 
			this.navBarGroupControlContainer5.Controls.Add(this.workerSearchSubject);
			this.navBarGroupControlContainer5.Name = "navBarGroupControlContainer5";
			this.navBarGroupControlContainer5.Size = new System.Drawing.Size(720, 129);
			this.navBarGroupControlContainer5.TabIndex = 4;
			// 
			// workerSearchSubject
			// 
			this.workerSearchSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workerSearchSubject.Location = new System.Drawing.Point(0, 0);
			this.workerSearchSubject.Name = "workerSearchSubject";
			this.workerSearchSubject.Size = new System.Drawing.Size(720, 129);
			this.workerSearchSubject.Subjects = new int[0];
			this.workerSearchSubject.TabIndex = 0;
			// 
			// navBarGroupControlContainer6
			// 
			this.navBarGroupControlContainer6.Controls.Add(this.workerSearchExam);
			this.navBarGroupControlContainer6.Name = "navBarGroupControlContainer6";
			this.navBarGroupControlContainer6.Size = new System.Drawing.Size(720, 198);
			this.navBarGroupControlContainer6.TabIndex = 5;
			// 
			// workerSearchExam
			// 
			this.workerSearchExam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workerSearchExam.Location = new System.Drawing.Point(0, 0);
			this.workerSearchExam.Name = "workerSearchExam";
			this.workerSearchExam.Size = new System.Drawing.Size(720, 198);
			this.workerSearchExam.TabIndex = 0;
			this.workerSearchExam.WaveCode = new int[0];
			// 
			// navBarGroup2
			// 
			this.navBarGroup2.Caption = "Персональные данные";
			this.navBarGroup2.ControlContainer = this.navBarGroupControlContainer2;
			this.navBarGroup2.Expanded = true;
			this.navBarGroup2.GroupClientHeight = 136;
			this.navBarGroup2.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup2.Name = "navBarGroup2";
			// 
			// navBarGroup5
			// 
			this.navBarGroup5.Caption = "Предметная специализация";
			this.navBarGroup5.ControlContainer = this.navBarGroupControlContainer5;
			this.navBarGroup5.Expanded = true;
			this.navBarGroup5.GroupClientHeight = 130;
			this.navBarGroup5.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup5.Name = "navBarGroup5";
			// 
			// navBarGroup6
			// 
			this.navBarGroup6.Caption = "Назначения на экзамен";
			this.navBarGroup6.ControlContainer = this.navBarGroupControlContainer6;
			this.navBarGroup6.Expanded = true;
			this.navBarGroup6.GroupClientHeight = 199;
			this.navBarGroup6.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup6.Name = "navBarGroup6";
			// 
			// navBarGroupControlContainer4
			// 
			this.navBarGroupControlContainer4.Name = "navBarGroupControlContainer4";
			this.navBarGroupControlContainer4.Size = new System.Drawing.Size(686, 68);
			this.navBarGroupControlContainer4.TabIndex = 3;
			// 
			// workerSearchParam
			// 
			this.workerSearchParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.workerSearchParam.Location = new System.Drawing.Point(0, 0);
			this.workerSearchParam.Name = "workerSearchParam";
			this.workerSearchParam.Size = new System.Drawing.Size(686, 68);
			this.workerSearchParam.TabIndex = 0;
			// 
			// navBarGroup3
			// 
			this.navBarGroup3.Caption = "Параметры работников";
			this.navBarGroup3.ControlContainer = this.navBarGroupControlContainer4;
			this.navBarGroup3.Expanded = true;
			this.navBarGroup3.GroupClientHeight = 69;
			this.navBarGroup3.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup3.Name = "navBarGroup3";
			// 
			// WorkersSearchControl
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.navBarControl1);
			this.Name = "WorkersSearchControl";
			this.Size = new System.Drawing.Size(722, 637);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
			this.navBarControl1.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.navBarGroupControlContainer2.ResumeLayout(false);
			this.navBarGroupControlContainer5.ResumeLayout(false);
			this.navBarGroupControlContainer6.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer5;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer6;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup6;
		private Controls.SearchControls.WorkerSearchItems.WorkerSearchOYControl workerSearchOY;
		private Controls.SearchControls.WorkerSearchItems.WorkerSearchPersonalControl workerSearchPersonal;
		private Controls.SearchControls.WorkerSearchItems.WorkerSearchSubjectControl workerSearchSubject;
		private Controls.SearchControls.WorkerSearchItems.WorkerSearchExamControl workerSearchExam;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer4;
		private Controls.SearchControls.WorkerSearchItems.WorkerSearchParamControl workerSearchParam;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
	}
}
