/*
 * A filter dialog for the ПЛ-06А report that implements IPl06aReport, so the presenter reads the
 * user's choices through plain properties. The constructor hooks each selector's OnSelect so it
 * copies its choice into the matching property. It builds the dictionary presenters on click, so
 * they see the municipality and school chosen at that moment. The position lookup uses a -1 entry
 * for all positions, which SelectedSWorkerPosition turns back into null. Wave and date stay null
 * until the exam date selector raises OnSelect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using DevExpress.XtraEditors;
using RBD.Common.EventArgs;
using Back = RBD.Client.Forms.Reporting.Planing.MVP.Pl06aPresenter;

namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// Диалоговое окно отчета ПЛ-06А План работы работников ППЭ
    /// </summary>
    public class Pl06aDialog : RbdReportForm, IPl06aReport
    {
        /// <summary>
        /// Конструктор формы
        /// </summary>
        public Pl06aDialog()
        {
            InitializeComponent();

            examDateSelector.Init(true);
            examDateSelector.OnSelect += () =>
            {
                SelectedWave = examDateSelector.SelectedWave;
                SelectedExamDate = examDateSelector.SelectedExamDate;
                // Only the first test type code of the selected exam kind is kept, and First
                // throws if that kind yields no codes.
                SelectedTestType = (TestTypeCode)examDateSelector.SelectedGia.ToTestTypeCodes().First();
            };

            MoyoSelector.AllowMultiselect = false;
            MoyoSelector.UndefinedText = "МСУ не определен";
            MoyoSelector.OnSelect += delegate { SelectedMoyo = (Guid?)MoyoSelector.SingleSelection; };
            // The municipality dictionary presenter is created on each click and scoped by the
            // region code of the connected key.
            MoyoSelector.OnClick += (a, b) => MoyoSelector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);

            var source = RbdcSWorkerPositions.FindNameEntityAll();
            // The -1 entry at the top stands for no position filter and is selected by default
            // below.
            source.Insert(0, new NameEntity<int>(-1, "По всем должностям"));
            le_SWorkerPosition.Bind(source);
            le_SWorkerPosition.EditValue = -1;

            selSchool.OnSelect += (object a, EventArgs b) => { SelectedSchool = (Guid?)selSchool.SingleSelection; };
            // Built on click, so the school list follows the municipality selected at that time,
            // and a null SelectedMoyo is passed as it is.
            selSchool.OnClick += delegate { selSchool.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), SelectedMoyo); };

            selStation.OnSelect += delegate { SelectedStation = (Guid?)selStation.SingleSelection; };
            // Stations are filtered by the chosen municipality, as an empty array when none is
            // chosen, and by the chosen school, with Guid.Empty when no school is set.
            selStation.OnClick += delegate { selStation.Presenter = new StationsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), SelectedMoyo.HasValue
                                                                                       ? new Guid[] { SelectedMoyo.Value } : new Guid[] { }, null, SelectedSchool ?? Guid.Empty); };
        }
        /// <summary>
        /// Вид отчета
        /// </summary>
        public ReportDataType RerportKind { get; set; }
        /// <summary>
        /// Выбранный тип экзамена
        /// </summary>
        public TestTypeCode SelectedTestType { get; set; }
        /// <summary>
        /// Выбранный этап
        /// </summary>
        public int? SelectedWave { get; set; }
        /// <summary>
        /// Выбранная дата экзамена
        /// </summary>
        public string SelectedExamDate { get; set; }
        /// <summary>
        /// Выбранный муниципальный орган управления образованием
        /// </summary>
        public Guid? SelectedMoyo { get; set; }
        /// <summary>
        /// пункт проведения экзамена
        /// </summary>
        public Guid? SelectedStation { get; set; }
        /// <summary>
        /// образовательное учреждение
        /// </summary>
        public Guid? SelectedSchool { get; set; }
        /// <summary>
        /// Сообщает был ли нажат кнопка "Печать"
        /// </summary>
        public bool IsDocumentFill { get; private set; }

        /// <summary>
        /// Выбранная должность
        /// </summary>
        public int? SelectedSWorkerPosition
        {
            get
            {
                // Maps the -1 entry to null, and an unset EditValue also gives null because null
                // differs from -1.
                var code = (int?)le_SWorkerPosition.EditValue;
                return code != -1 ? code : null;
            }
        }
        /// <summary>
        /// Информация о подключемом ключе
        /// </summary>
        protected IKeyCode Key
        {
            // Resolved from the container on every access and not cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Asks the exam date selector on each read, so the value follows its current selection.
        /// </summary>
        public int[] ExamIds { get { return examDateSelector.GetExamIds(); } }

        /// <summary>
        /// очистка ресурсов, используемых формой
        /// </summary>
        /// <param name="disposing">Признак необходности очистки</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing managed resources, then the
            // base form disposes.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the filter group: the exam date selector, the position lookup and the three
        /// single-selection dictionary selectors for municipality, school and station.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.le_SWorkerPosition = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.ExamDateSelectorControl();
            this.label4 = new System.Windows.Forms.Label();
            this.MoyoSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.selStation = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.selSchool = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerPosition.Properties)).BeginInit();
            this.SuspendLayout();
            // cancelSimpleButton
            this.cancelSimpleButton.Location = new System.Drawing.Point(299, 10);
            // showSimpleButton
            this.showSimpleButton.Location = new System.Drawing.Point(224, 10);
            // groupBox1
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.selSchool);
            this.groupBox1.Controls.Add(this.selStation);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.le_SWorkerPosition);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.examDateSelector);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.MoyoSelector);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 265);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // le_SWorkerPosition
            this.le_SWorkerPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.le_SWorkerPosition.Location = new System.Drawing.Point(145, 114);
            this.le_SWorkerPosition.Name = "le_SWorkerPosition";
            this.le_SWorkerPosition.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.le_SWorkerPosition.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.le_SWorkerPosition.Properties.Appearance.Options.UseBackColor = true;
            this.le_SWorkerPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.le_SWorkerPosition.Properties.NullText = "Выберите из списка";
            this.le_SWorkerPosition.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.le_SWorkerPosition.Properties.ShowHeader = false;
            this.le_SWorkerPosition.Size = new System.Drawing.Size(198, 20);
            this.le_SWorkerPosition.TabIndex = 40;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 39;
            this.label1.Text = "Должность работника:";
            // examDateSelector
            this.examDateSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.examDateSelector.Location = new System.Drawing.Point(9, 19);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(349, 89);
            this.examDateSelector.TabIndex = 37;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 36;
            this.label4.Text = "МСУ:";
            // MoyoSelector
            this.MoyoSelector.AllowMultiselect = false;
            this.MoyoSelector.IsChanged = false;
            this.MoyoSelector.Location = new System.Drawing.Point(63, 141);
            this.MoyoSelector.Name = "MoyoSelector";
            this.MoyoSelector.Presenter = null;
            this.MoyoSelector.Selections = null;
            this.MoyoSelector.SingleSelection = null;
            this.MoyoSelector.Size = new System.Drawing.Size(283, 27);
            this.MoyoSelector.TabIndex = 32;
            this.MoyoSelector.Title = null;
            this.MoyoSelector.UndefinedText = null;
            // selStation
            this.selStation.AllowMultiselect = false;
            this.selStation.IsChanged = false;
            this.selStation.Location = new System.Drawing.Point(63, 207);
            this.selStation.Name = "selStation";
            this.selStation.Presenter = null;
            this.selStation.Selections = null;
            this.selStation.SingleSelection = null;
            this.selStation.Size = new System.Drawing.Size(283, 27);
            this.selStation.TabIndex = 97;
            this.selStation.Title = null;
            this.selStation.UndefinedText = null;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 98;
            this.label3.Text = "ППЭ:";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "ОО:";
            // selSchool
            this.selSchool.AllowMultiselect = false;
            this.selSchool.IsChanged = false;
            this.selSchool.Location = new System.Drawing.Point(63, 174);
            this.selSchool.Name = "selSchool";
            this.selSchool.Presenter = null;
            this.selSchool.Selections = null;
            this.selSchool.SingleSelection = null;
            this.selSchool.Size = new System.Drawing.Size(283, 27);
            this.selSchool.TabIndex = 99;
            this.selSchool.Title = null;
            this.selSchool.UndefinedText = null;
            // Pl06aDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 321);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Pl06aDialog";
            this.Text = "ПЛ-06А План работы работников ППЭ";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.le_SWorkerPosition.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private DictionarySelector MoyoSelector;
        private ExamDateSelectorControl examDateSelector;
        private System.Windows.Forms.Label label1;
        private LookUpEdit le_SWorkerPosition;
        private System.ComponentModel.IContainer components = null;

        #endregion
        private DictionarySelector selStation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DictionarySelector selSchool;
    }
}
