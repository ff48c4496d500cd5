/*
 * A read-only DevExpress user control that shows one participant's details for a written work on a
 * single tab page. A caller sets AnswersMain, which copies its fields into read-only text edits
 * and formats the result mark. Depending on configuration, the same call either fills the results
 * sub-control or hides it, and it shows a label for oral-form sitting. Members of the MVP view
 * interface are implemented explicitly and forward to the control's own Enabled state and Load
 * event.
 */
using System;
using System.ComponentModel;

using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
	public class ParticipantAnswersDetailOpus : XtraUserControl, IParticipantAnswersDetail, RBD.Client.MVP.IView
	{
		private EventHandler<CustomEventArgs<TaskType>> _onShowAnswers;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private TextEdit tb_VariantNumber;
		private System.Windows.Forms.Label label14;
		private TextEdit tb_Auditory;
		private TextEdit tb_Station;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private TextEdit tb_NumberDoc;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private TextEdit tb_Status;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label9;
		private TextEdit tb_SeriaDoc;
		private System.Windows.Forms.Label label8;
		private TextEdit tb_Fio;
		private TextEdit tb_Exam;
		private TextEdit tb_School;
		private OpusResultsControl opusResultsControl1;
		private TextEdit mark5StringTextEdit;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label voiceOvzLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ParticipantAnswersDetailOpus()
		{
			InitializeComponent();
		}

		public Common.Entity.AnswersMain AnswersMain
		{
			// Write-only: each assignment overwrites every field, and value must not be null
			// because it is dereferenced at once. Nothing here makes the results control visible
			// again once it is hidden.
			set {
				tb_Exam.Text = value.Exam;
				tb_School.Text = value.SchoolCode.ToString();
				tb_Station.Text = value.StationCode.ToString();
				tb_Auditory.Text = value.AuditoriumCode;
				tb_Fio.Text = value.Fio;
				tb_SeriaDoc.Text = value.DocumentSeries;
				tb_NumberDoc.Text = value.DocumentNumber;
				tb_Status.Text = value.ProcessConditionName;
				tb_VariantNumber.Text = value.VariantCode.ToString();
                // The mark is converted to int before Mark5ToString formats it for display.
                mark5StringTextEdit.Text = ConsolidationExtensions.Mark5ToString((int) value.MinDegree);
                if (ConfigService.IsDistribGia9)
                {
                    opusResultsControl1.Visible = false;
                }
                else
                {
                    opusResultsControl1.FillOpusResults(value.TestResultA);
                }
			    // This is worked out again on every assignment, so the label follows the latest
			    // value.
			    voiceOvzLabel.Visible = value.SheetR_Reserve10.IsVoiceOvz();
			}
		}

		/// <summary>
		///	Показ введенных ответов
		/// </summary>
		public event EventHandler<CustomEventArgs<TaskType>> OnShowAnswers
		{
			// Handlers are kept in the private delegate field rather than in a field-like event.
			add { _onShowAnswers += value;}
			remove { _onShowAnswers -= value;}
		}

        /// <summary>
        /// The setter ignores its value, so calls through the interface have no effect on this
        /// view.
        /// </summary>
        public bool IsVoiceAnswerVisible { set { } }

		protected static IConfigService ConfigService
		{
			// The container is asked again on every access; nothing is cached.
			get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are freed only on an explicit Dispose, not on the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.voiceOvzLabel = new System.Windows.Forms.Label();
			this.opusResultsControl1 = new RBD.Client.Forms.Controls.OpusResultsControl();
			this.mark5StringTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.label38 = new System.Windows.Forms.Label();
			this.tb_VariantNumber = new DevExpress.XtraEditors.TextEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.tb_Auditory = new DevExpress.XtraEditors.TextEdit();
			this.tb_Station = new DevExpress.XtraEditors.TextEdit();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.tb_NumberDoc = new DevExpress.XtraEditors.TextEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tb_Status = new DevExpress.XtraEditors.TextEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tb_SeriaDoc = new DevExpress.XtraEditors.TextEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.tb_Fio = new DevExpress.XtraEditors.TextEdit();
			this.tb_Exam = new DevExpress.XtraEditors.TextEdit();
			this.tb_School = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mark5StringTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Status.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(609, 338);
			this.xtraTabControl1.TabIndex = 0;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.voiceOvzLabel);
			this.xtraTabPage1.Controls.Add(this.opusResultsControl1);
			this.xtraTabPage1.Controls.Add(this.mark5StringTextEdit);
			this.xtraTabPage1.Controls.Add(this.label38);
			this.xtraTabPage1.Controls.Add(this.tb_VariantNumber);
			this.xtraTabPage1.Controls.Add(this.label14);
			this.xtraTabPage1.Controls.Add(this.tb_Auditory);
			this.xtraTabPage1.Controls.Add(this.tb_Station);
			this.xtraTabPage1.Controls.Add(this.label13);
			this.xtraTabPage1.Controls.Add(this.label12);
			this.xtraTabPage1.Controls.Add(this.tb_NumberDoc);
			this.xtraTabPage1.Controls.Add(this.label11);
			this.xtraTabPage1.Controls.Add(this.label6);
			this.xtraTabPage1.Controls.Add(this.label5);
			this.xtraTabPage1.Controls.Add(this.tb_Status);
			this.xtraTabPage1.Controls.Add(this.label4);
			this.xtraTabPage1.Controls.Add(this.label9);
			this.xtraTabPage1.Controls.Add(this.tb_SeriaDoc);
			this.xtraTabPage1.Controls.Add(this.label8);
			this.xtraTabPage1.Controls.Add(this.tb_Fio);
			this.xtraTabPage1.Controls.Add(this.tb_Exam);
			this.xtraTabPage1.Controls.Add(this.tb_School);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(600, 307);
			this.xtraTabPage1.Text = "Основные";
			// 
			// voiceOvzLabel
			// 
			this.voiceOvzLabel.AutoSize = true;
			this.voiceOvzLabel.Location = new System.Drawing.Point(40, 239);
			this.voiceOvzLabel.Name = "voiceOvzLabel";
			this.voiceOvzLabel.Size = new System.Drawing.Size(158, 13);
			this.voiceOvzLabel.TabIndex = 57;
			this.voiceOvzLabel.Text = "Сдавал в устной форме (ОВЗ)";
			// 
			// opusResultsControl1
			// 
			this.opusResultsControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.opusResultsControl1.Appearance.Options.UseBackColor = true;
			this.opusResultsControl1.Location = new System.Drawing.Point(279, 204);
			this.opusResultsControl1.MaximumSize = new System.Drawing.Size(297, 60);
			this.opusResultsControl1.MinimumSize = new System.Drawing.Size(297, 60);
			this.opusResultsControl1.Name = "opusResultsControl1";
			this.opusResultsControl1.Size = new System.Drawing.Size(297, 60);
			this.opusResultsControl1.TabIndex = 56;
			// 
			// mark5StringTextEdit
			// 
			this.mark5StringTextEdit.EditValue = "";
			this.mark5StringTextEdit.Location = new System.Drawing.Point(128, 206);
			this.mark5StringTextEdit.Name = "mark5StringTextEdit";
			this.mark5StringTextEdit.Properties.ReadOnly = true;
			this.mark5StringTextEdit.Size = new System.Drawing.Size(106, 20);
			this.mark5StringTextEdit.TabIndex = 55;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(3, 203);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(119, 26);
			this.label38.TabIndex = 54;
			this.label38.Text = "Результат сочинения \r\n(изложения):";
			this.label38.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tb_VariantNumber
			// 
			this.tb_VariantNumber.Location = new System.Drawing.Point(128, 144);
			this.tb_VariantNumber.Name = "tb_VariantNumber";
			this.tb_VariantNumber.Properties.ReadOnly = true;
			this.tb_VariantNumber.Size = new System.Drawing.Size(444, 20);
			this.tb_VariantNumber.TabIndex = 18;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(13, 140);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(67, 26);
			this.label14.TabIndex = 24;
			this.label14.Text = "Номер темы\r\n(текста):";
			// 
			// tb_Auditory
			// 
			this.tb_Auditory.Location = new System.Drawing.Point(502, 41);
			this.tb_Auditory.Margin = new System.Windows.Forms.Padding(10);
			this.tb_Auditory.Name = "tb_Auditory";
			this.tb_Auditory.Padding = new System.Windows.Forms.Padding(10);
			this.tb_Auditory.Properties.ReadOnly = true;
			this.tb_Auditory.Size = new System.Drawing.Size(70, 20);
			this.tb_Auditory.TabIndex = 14;
			// 
			// tb_Station
			// 
			this.tb_Station.Location = new System.Drawing.Point(317, 41);
			this.tb_Station.Margin = new System.Windows.Forms.Padding(10);
			this.tb_Station.Name = "tb_Station";
			this.tb_Station.Padding = new System.Windows.Forms.Padding(10);
			this.tb_Station.Properties.ReadOnly = true;
			this.tb_Station.Size = new System.Drawing.Size(70, 20);
			this.tb_Station.TabIndex = 13;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(221, 44);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(83, 13);
			this.label13.TabIndex = 23;
			this.label13.Text = "Код ОО сдачи:";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(400, 44);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(93, 13);
			this.label12.TabIndex = 22;
			this.label12.Text = "Номер кабинета:";
			// 
			// tb_NumberDoc
			// 
			this.tb_NumberDoc.Location = new System.Drawing.Point(431, 110);
			this.tb_NumberDoc.Margin = new System.Windows.Forms.Padding(10);
			this.tb_NumberDoc.Name = "tb_NumberDoc";
			this.tb_NumberDoc.Padding = new System.Windows.Forms.Padding(10);
			this.tb_NumberDoc.Properties.ReadOnly = true;
			this.tb_NumberDoc.Size = new System.Drawing.Size(141, 20);
			this.tb_NumberDoc.TabIndex = 17;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(315, 115);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 13);
			this.label11.TabIndex = 20;
			this.label11.Text = "Номер документа:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 11);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(71, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "Вид работы:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(13, 78);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "ФИО:";
			// 
			// tb_Status
			// 
			this.tb_Status.Location = new System.Drawing.Point(128, 177);
			this.tb_Status.Name = "tb_Status";
			this.tb_Status.Properties.ReadOnly = true;
			this.tb_Status.Size = new System.Drawing.Size(444, 20);
			this.tb_Status.TabIndex = 20;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(13, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Код ОО:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(13, 113);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 13);
			this.label9.TabIndex = 12;
			this.label9.Text = "Серия документа:";
			// 
			// tb_SeriaDoc
			// 
			this.tb_SeriaDoc.Location = new System.Drawing.Point(128, 110);
			this.tb_SeriaDoc.Margin = new System.Windows.Forms.Padding(10);
			this.tb_SeriaDoc.Name = "tb_SeriaDoc";
			this.tb_SeriaDoc.Padding = new System.Windows.Forms.Padding(10);
			this.tb_SeriaDoc.Properties.ReadOnly = true;
			this.tb_SeriaDoc.Size = new System.Drawing.Size(182, 20);
			this.tb_SeriaDoc.TabIndex = 16;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(13, 180);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 13);
			this.label8.TabIndex = 13;
			this.label8.Text = "Статус обработки:";
			// 
			// tb_Fio
			// 
			this.tb_Fio.Location = new System.Drawing.Point(128, 75);
			this.tb_Fio.Margin = new System.Windows.Forms.Padding(10);
			this.tb_Fio.Name = "tb_Fio";
			this.tb_Fio.Padding = new System.Windows.Forms.Padding(10);
			this.tb_Fio.Properties.ReadOnly = true;
			this.tb_Fio.Size = new System.Drawing.Size(444, 20);
			this.tb_Fio.TabIndex = 15;
			// 
			// tb_Exam
			// 
			this.tb_Exam.Location = new System.Drawing.Point(128, 8);
			this.tb_Exam.Margin = new System.Windows.Forms.Padding(10);
			this.tb_Exam.Name = "tb_Exam";
			this.tb_Exam.Padding = new System.Windows.Forms.Padding(10);
			this.tb_Exam.Properties.ReadOnly = true;
			this.tb_Exam.Size = new System.Drawing.Size(444, 20);
			this.tb_Exam.TabIndex = 11;
			// 
			// tb_School
			// 
			this.tb_School.Location = new System.Drawing.Point(128, 41);
			this.tb_School.Margin = new System.Windows.Forms.Padding(10);
			this.tb_School.Name = "tb_School";
			this.tb_School.Padding = new System.Windows.Forms.Padding(10);
			this.tb_School.Properties.ReadOnly = true;
			this.tb_School.Size = new System.Drawing.Size(70, 20);
			this.tb_School.TabIndex = 12;
			// 
			// ParticipantAnswersDetailOpus
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraTabControl1);
			this.Name = "ParticipantAnswersDetailOpus";
			this.Size = new System.Drawing.Size(609, 338);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mark5StringTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Status.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).EndInit();
			this.ResumeLayout(false);

		}

	    #endregion

	    /// <summary>
	    /// Routes the interface's Enabled to the control's own property, so disabling through the
	    /// view disables every child editor.
	    /// </summary>
	    bool RBD.Client.MVP.IView.Enabled
	    {
	        get { return Enabled; }
	        set { Enabled = value; }
	    }

	    /// <summary>
	    /// Subscriptions through the interface go straight to the control's Load event.
	    /// </summary>
	    event EventHandler RBD.Client.MVP.IView.Load
	    {
	        add { Load += value; }
	        remove { Load -= value; }
	    }
	}
}
