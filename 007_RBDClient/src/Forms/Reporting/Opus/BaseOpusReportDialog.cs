/*
 * Collects the filter for an essay report: one Moyo entry, one area (АТЕ), any number of schools
 * (ОО) and one exam, and exposes them through ISchoolTotalCheckReport properties. Each dictionary
 * selector builds its presenter in OnClick, just before it opens. Each selector copies its choice
 * into a property in OnSelect. The school presenter receives SelectedMoyo and SelectedArea as they
 * stand at click time, so those two should be chosen before the schools.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.MVP;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Reporting.Opus
{
    public class BaseOpusReportDialog : RbdReportForm, MVP.ISchoolTotalCheckReport
    {
        private GroupBox groupBox1;
        private Label label1;
        private DictionarySelector OySelector;
        private DictionarySelector MoyoSelector;
        private Label label3;
        private OpusExamSelectorControl examSelector;
        private DictionarySelector ds_area;
        private Label label2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Resolved from the container on every access, so each presenter built on click gets the
        /// region code current at that moment.
        /// </summary>
        protected IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }

        public Guid? SelectedMoyo { get; set; }

        public Guid? SelectedArea { get; set; }

        public Guid[] SelectedOy { get; set; }

        public int? SelectedExam { get; set; }

        public string DialogTitle { set { Text = value; } }

        public BaseOpusReportDialog()
        {
            InitializeComponent();

            MoyoSelector.Title = "Справочник МСУ";
            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.OnSelect += (a, b) => { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            MoyoSelector.OnClick += (a, b) =>
   {
       // A new presenter is built on every click, so a changed Key.RegionCode applies the next
       // time the dictionary opens.
       MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(
           typeof(CommonDictionaryDialog),
           Key.RegionCode,
           null);
   };

            ds_area.AllowMultiselect = false;
            ds_area.OnSelect += (a, b) => { SelectedArea = (Guid?)ds_area.SingleSelection; };
            ds_area.OnClick += (a, b) =>
  {
      ds_area.Presenter = new AreasDictionaryDialogPresenter(
          typeof(CommonDictionaryDialog),
          Key.RegionCode, null);
  };

            // Starts as an empty array, so readers see no schools rather than null until the
            // selector reports a selection.
            SelectedOy = new Guid[0];
            OySelector.Title = "Справочник ОО";
            // The constructor runs after InitializeComponent, so this overrides the designer's
            // AllowMultiselect = false.
            OySelector.AllowMultiselect = true;
            OySelector.OnSelect += (a, b) =>
            {
                SelectedOy = OySelector.Selections.Select(x => (Guid)x).ToArray();
                // With one school the selector keeps its own text; with two or more it shows a
                // synthetic entry with id 0 that lists their school codes, sorted by code.
                if (SelectedOy.Length > 1)
                {
                    OySelector.SetSelectedValue(new NameEntity<int>(0, "Коды ОО: " + string.Join(", ",
                        RbdSchools.FindAllByIds(SelectedOy)
                        .OrderBy(x => x.SchoolCode).Select(x => x.SchoolCode.ToString()).ToArray())));
                }
            };
            OySelector.OnClick += (a, b) =>
            {
                // Moyo and area are captured when the presenter is built, so changing them later
                // only affects the next click.
                OySelector.Presenter = new SchoolsDictionaryDialogPresenter(
                    typeof(SchoolDictionaryDialog),
                    SelectedMoyo,
                    SelectedArea);
            };

            // Сочинение
            examSelector.OpusInit();
            // SelectedExam stays null until the exam control raises OnSelect, and report
            // presenters treat null as missing input.
            examSelector.OnSelect += () => { SelectedExam = examSelector.SelectedExam; };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; Title and AllowMultiselect set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.examSelector = new OpusExamSelectorControl();
            this.label3 = new Label();
            this.label1 = new Label();
            this.OySelector = new DictionarySelector();
            this.MoyoSelector = new DictionarySelector();
            this.ds_area = new DictionarySelector();
            this.label2 = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(335, 10);
            // 
            // showSimpleButton
            // 
            this.showSimpleButton.Location = new System.Drawing.Point(260, 10);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ds_area);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.examSelector);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.OySelector);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 236);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // examSelector
            // 
            this.examSelector.Location = new System.Drawing.Point(4, 125);
            this.examSelector.Name = "examSelector";
            this.examSelector.SelectedSubject = null;
            this.examSelector.SelectedWave = null;
            this.examSelector.Size = new System.Drawing.Size(381, 84);
            this.examSelector.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(79, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "ОО:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(74, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "МСУ:";
            // 
            // OySelector
            // 
            this.OySelector.AllowMultiselect = false;
            this.OySelector.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.OySelector.IsChanged = false;
            this.OySelector.Location = new System.Drawing.Point(116, 92);
            this.OySelector.Name = "OySelector";
            this.OySelector.Presenter = null;
            this.OySelector.Selections = null;
            this.OySelector.SingleSelection = null;
            this.OySelector.Size = new System.Drawing.Size(269, 27);
            this.OySelector.TabIndex = 2;
            this.OySelector.Title = null;
            this.OySelector.UndefinedText = null;
            // 
            // MoyoSelector
            // 
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(116, 26);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(269, 27);
            this.MoyoSelector.TabIndex = 0;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // 
            // ds_area
            // 
            this.ds_area.AllowMultiselect = false;
            this.ds_area.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.ds_area.IsChanged = false;
            this.ds_area.Location = new System.Drawing.Point(116, 59);
            this.ds_area.Name = "ds_area";
            this.ds_area.Presenter = null;
            this.ds_area.Selections = null;
            this.ds_area.SingleSelection = null;
            this.ds_area.Size = new System.Drawing.Size(269, 27);
            this.ds_area.TabIndex = 95;
            this.ds_area.Title = null;
            this.ds_area.UndefinedText = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(77, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "АТЕ:";
            // 
            // BaseOpusReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 309);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "OpusCheckResultReportDialog";
            this.Text = "ИС отчет итогового сочинения (изложения)";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
