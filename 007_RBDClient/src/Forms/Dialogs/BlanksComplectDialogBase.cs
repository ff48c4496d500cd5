/*
 * A read-only dialog that shows one participant's set of answer sheets on two tabs: answer sheet
 * No. 1 and answer sheet No. 2. A presenter fills it through write-only properties of
 * IBlanksComplect and the sheet view interfaces. Sheet 1 values go into blank1ExamInfoControl and
 * abVariant, and sheet 2 values go into blank2ExamInfoControl and the C fields. Registration-sheet
 * values and several other values are accepted and dropped. The sheet and participant ids are kept
 * in fields, and the two button handlers read them back to open the marks dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Диалог просмотра ответов участника.
    /// </summary>
    public class BlanksComplectDialogBase : RBD.Client.Forms.FormCommon.RbdForm, IBlanksComplect, IView, ISheetRView, ISheetABView, ISheetCView
    {
        /// <summary>
        /// Ids handed over by the presenter; each has a private getter, so code outside this class
        /// can set them but never read them back.
        /// </summary>
        private Guid rSheetId;
        private Guid abSheetId;
        private Guid cSheetId;
        private Guid participantId;
        /// <summary>
        /// Designer container. It stays null unless the designer adds components, so Dispose checks
        /// it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region ctor
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BlanksComplectDialogBase"/>.
        /// </summary>
        public BlanksComplectDialogBase()
        {
            // Must run before the presenter sets any property, because most setters write into
            // controls created here and would throw on null fields otherwise.
            InitializeComponent();
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Обработчик события "Клик по кнопке" - просмотра ответов участника.
        /// </summary>
        private void answersB_Click(object sender, EventArgs e)
        {
            // Opens the sheet 1 answers dialog modally, owned by this form. It passes the stored
            // AB sheet id and participant id; if the presenter never set them, both are
            // Guid.Empty.
            new ABCMarksPresenter(typeof(ABCMarksDialog), ABSheetId, ParticipantId, TaskType.SOC).ShowDialog(this);
        }

        /// <summary>
        /// Обработчик события "Клик по кнопке" - просмотра протоколов по заданиям в форме С.
        /// </summary>
        private void protocolsbytasks_Click(object sender, EventArgs e)
        {
            // Opens the task protocols dialog for sheet 2 modally, using the stored C sheet id and
            // participant id.
            new CMarksPresenter(typeof(CMarksDialog), CSheetId, ParticipantId).ShowDialog(this);
        }
        #endregion Handlers

        #region IBlanksComplect Members

        /// <summary>
        /// Stores the id only; none of the code shown reads it.
        /// </summary>
        public Guid RSheetId
        {
            private get { return this.rSheetId; }
            set { this.rSheetId = value; }
        }

        /// <summary>
        /// Registration-sheet details are accepted and discarded because this dialog has no tab or
        /// controls for them.
        /// </summary>
        public string RExamString
        {
            set { }
        }

        public Int32 RSchoolCode
        {
            set { }
        }

        public Int32 RStationCode
        {
            set { }
        }

        public string RAuditoriumCode
        {
            set { }
        }

        public string RBarcode
        {
            set { }
        }

        public string RFIO { set { } }

        public string RDocSeries { set { } }

        public string RDocNumber { set { } }

        public Gender RSex { set { } }

        public bool RPartSign { set { } }

        public string ROrgSign { set { } }

        public bool RPartRemoved
        {
            set
            {
            }
        }

        public bool RRemovedByValuableReason { set { } }

        public Guid ABSheetId
        {
            private get { return this.abSheetId; }
            set { this.abSheetId = value; }
        }

        public string ABExamString
        {
            set { blank1ExamInfoControl.Exam = value; }
        }

        public Int32 ABSchoolCode
        {
            // Int32 codes are shown as text via ToString, so school code 1234 appears as "1234".
            set { blank1ExamInfoControl.SchoolCode = value.ToString(); }
        }

        public Int32 ABStationCode
        {
            set { blank1ExamInfoControl.StationCode = value.ToString(); }
        }

        public string ABAuditoriumCode
        {
            set { blank1ExamInfoControl.AudNum = value; }
        }

        public string ABBarcode
        {
            set { blank1ExamInfoControl.BarCode = value; }
        }

        public Int32? ABVariant
        {
            // A missing variant clears the field; a variant of 7 shows "7".
            set { abVariant.Text = value.HasValue ? value.ToString() : string.Empty; }
        }

        public bool ABPartSign { set { } }

        public Guid CSheetId
        {
            private get { return this.cSheetId; }
            set { this.cSheetId = value; }
        }

        public string CExamString
        {
            set { blank2ExamInfoControl.Exam = value; }
        }

        public Int32 CSchoolCode
        {
            set { blank2ExamInfoControl.SchoolCode = value.ToString(); }
        }

        public Int32 CStationCode
        {
            set { blank2ExamInfoControl.StationCode = value.ToString(); }
        }

        public string CAuditoriumCode
        {
            set { blank2ExamInfoControl.AudNum = value; }
        }

        public string CBarcode
        {
            set { blank2ExamInfoControl.BarCode = value; }
        }

        public int CVariant
        {
            // Unlike ABVariant, this is a plain int, so 0 is shown as "0" rather than left blank.
            set { cVariant.Text = value.ToString(); }
        }

        public int CAdditionalBlanksCount
        {
            set { cCount.Text = value.ToString(); }
        }

        public string CProtocols
        {
            set { cProtocolsCount.Text = value; }
        }

        public bool CBlankEmtpy
        {
            // Chained assignment gives Checked and Visible the same value, so the "blank empty"
            // box appears only when ticked; false hides it entirely.
            set { cBlankEmpty.Checked = cBlankEmpty.Visible = value; }
        }

        public SheetComplectType ComplectType
        {
            set
            {
                // Maps each SheetComplectType to a tab index. Any other value throws
                // ArgumentOutOfRangeException, so a new enum member needs a case here before a
                // presenter sends it.
                switch (value)
                {
                    case SheetComplectType.Rsheet:
                        this.xtraTabControl1.SelectedTabPageIndex = 0;
                        break;

                    case SheetComplectType.ABSheet:
                        this.xtraTabControl1.SelectedTabPageIndex = 1;
                        break;

                    case SheetComplectType.CSheet:
                        this.xtraTabControl1.SelectedTabPageIndex = 2;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        /// <summary>
        /// Puts the name into the window title; for a name "X" the title becomes "Бланки участника
        /// X".
        /// </summary>
        public string ParticipantName { set { this.Text = string.Format("Бланки участника {0}", value); } }

        public Guid ParticipantId
        {
            private get { return this.participantId; }
            set { this.participantId = value; }
        }

        public string VariantCode
        {
            set { }
        }

        /// <summary>
        /// Итог по пятибалльной шкале (сочинение); этот диалог его не показывает.
        /// </summary>
        public virtual string Mark5StringResult
        {
            set { }
        }

        /// <summary>
        /// Результаты сочинения по критериям; этот диалог их не показывает и принимает в пустое
        /// представление.
        /// </summary>
        public virtual IOpusResultsView OpusResults
        {
            // Returns the same shared stub on every call, so the presenter can write into
            // OpusResults without a null check and the writes have no effect.
            get { return NoOpusResults.Instance; }
        }

        /// <summary>
        /// Сдавал в устной форме; этот диалог признак не показывает.
        /// </summary>
        public virtual bool VoiceOvz
        {
            set { }
        }

        /// <summary>
        /// Результаты сочинения, которые некуда показать.
        /// </summary>
        private class NoOpusResults : IOpusResultsView
        {
            /// <summary>
            /// A single instance serves every dialog because the stub keeps no state; Clear
            /// likewise does nothing.
            /// </summary>
            public static readonly NoOpusResults Instance = new NoOpusResults();
            public bool? One { set { } }
            public bool? Two { set { } }
            public bool? Three { set { } }
            public bool? Four { set { } }
            public bool? Five { set { } }
            public bool? ReqOne { set { } }
            public bool? ReqTwo { set { } }
            public void Clear() { }
        }

        /// <summary>
        /// Explicit implementation that forwards IView.Enabled to the form's own Enabled, so
        /// disabling through the interface disables the whole form.
        /// </summary>
        bool IView.Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

        /// <summary>
        /// Forwards subscriptions made through IView.Load to the form's Load event, so a presenter
        /// handler runs when the form first loads.
        /// </summary>
        event EventHandler IView.Load { add { Load += value; } remove { Load -= value; } }

        #endregion
        /// <summary>
        /// Освобождает неуправляемые ресурсы и при необходимости - управляемые
        /// </summary>
        /// <param name="disposing">Уничтожить ли управляемые ресуры</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not during finalization;
            // base.Dispose then releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.SimpleButton btClose;
        private DevExpress.XtraEditors.TextEdit abVariant;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.SimpleButton protocolsbytasks;
        private DevExpress.XtraEditors.CheckEdit cBlankEmpty;
        private DevExpress.XtraEditors.TextEdit cProtocolsCount;
        private DevExpress.XtraEditors.TextEdit cCount;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.TextEdit cVariant;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// Protected so a derived dialog's own InitializeComponent can move this button, as
        /// BlanksComplectDialogGia does.
        /// </summary>
        protected DevExpress.XtraEditors.SimpleButton answersB;
        private RBD.Client.Forms.Controls.ParticipantControls.BlankExamInfoControl blank1ExamInfoControl;
        private RBD.Client.Forms.Controls.ParticipantControls.BlankExamInfoControl blank2ExamInfoControl;
        /// <summary>
        /// Protected together with xtraTabPage2 so derived dialogs can suspend and resume layout on
        /// the tab control while changing it in their designer code.
        /// </summary>
        protected DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        protected DevExpress.XtraTab.XtraTabPage xtraTabPage2;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.blank1ExamInfoControl = new RBD.Client.Forms.Controls.ParticipantControls.BlankExamInfoControl();
            this.answersB = new DevExpress.XtraEditors.SimpleButton();
            this.label18 = new System.Windows.Forms.Label();
            this.abVariant = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.blank2ExamInfoControl = new RBD.Client.Forms.Controls.ParticipantControls.BlankExamInfoControl();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.protocolsbytasks = new DevExpress.XtraEditors.SimpleButton();
            this.cBlankEmpty = new DevExpress.XtraEditors.CheckEdit();
            this.cProtocolsCount = new DevExpress.XtraEditors.TextEdit();
            this.cCount = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.cVariant = new DevExpress.XtraEditors.TextEdit();
            this.btClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBlankEmpty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cProtocolsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cVariant.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl1.Location = new System.Drawing.Point(-1, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
            this.xtraTabControl1.Size = new System.Drawing.Size(566, 267);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.blank1ExamInfoControl);
            this.xtraTabPage2.Controls.Add(this.answersB);
            this.xtraTabPage2.Controls.Add(this.label18);
            this.xtraTabPage2.Controls.Add(this.abVariant);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(557, 236);
            this.xtraTabPage2.Text = "Бланк ответов №1";
            // 
            // blank1ExamInfoControl
            // 
            this.blank1ExamInfoControl.Location = new System.Drawing.Point(53, 10);
            this.blank1ExamInfoControl.Name = "blank1ExamInfoControl";
            this.blank1ExamInfoControl.Size = new System.Drawing.Size(493, 79);
            this.blank1ExamInfoControl.TabIndex = 43;
            // 
            // answersB
            // 
            this.answersB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.answersB.Location = new System.Drawing.Point(383, 139);
            this.answersB.Name = "answersB";
            this.answersB.Size = new System.Drawing.Size(165, 23);
            this.answersB.TabIndex = 8;
            this.answersB.Text = "Ответы";
            this.answersB.Click += new System.EventHandler(this.answersB_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(56, 95);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Вариант:";
            // 
            // abVariant
            // 
            this.abVariant.EditValue = "";
            this.abVariant.Location = new System.Drawing.Point(117, 92);
            this.abVariant.Name = "abVariant";
            this.abVariant.Properties.ReadOnly = true;
            this.abVariant.Size = new System.Drawing.Size(423, 20);
            this.abVariant.TabIndex = 5;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.blank2ExamInfoControl);
            this.xtraTabPage3.Controls.Add(this.label26);
            this.xtraTabPage3.Controls.Add(this.label25);
            this.xtraTabPage3.Controls.Add(this.protocolsbytasks);
            this.xtraTabPage3.Controls.Add(this.cBlankEmpty);
            this.xtraTabPage3.Controls.Add(this.cProtocolsCount);
            this.xtraTabPage3.Controls.Add(this.cCount);
            this.xtraTabPage3.Controls.Add(this.label19);
            this.xtraTabPage3.Controls.Add(this.cVariant);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(557, 548);
            this.xtraTabPage3.Text = "Бланк ответов №2";
            // 
            // blank2ExamInfoControl
            // 
            this.blank2ExamInfoControl.Location = new System.Drawing.Point(51, 13);
            this.blank2ExamInfoControl.Name = "blank2ExamInfoControl";
            this.blank2ExamInfoControl.Size = new System.Drawing.Size(493, 79);
            this.blank2ExamInfoControl.TabIndex = 65;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(36, 116);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 26);
            this.label26.TabIndex = 64;
            this.label26.Text = "Количество\r\nдоп. бланков:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(236, 121);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(68, 13);
            this.label25.TabIndex = 63;
            this.label25.Text = "Протоколы:";
            // 
            // protocolsbytasks
            // 
            this.protocolsbytasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.protocolsbytasks.Location = new System.Drawing.Point(309, 146);
            this.protocolsbytasks.Name = "protocolsbytasks";
            this.protocolsbytasks.Size = new System.Drawing.Size(231, 23);
            this.protocolsbytasks.TabIndex = 9;
            this.protocolsbytasks.Text = "Протоколы по заданиям";
            this.protocolsbytasks.Click += new System.EventHandler(this.protocolsbytasks_Click);
            // 
            // cBlankEmpty
            // 
            this.cBlankEmpty.EditValue = true;
            this.cBlankEmpty.Location = new System.Drawing.Point(115, 144);
            this.cBlankEmpty.Name = "cBlankEmpty";
            this.cBlankEmpty.Properties.Caption = "Бланк пуст";
            this.cBlankEmpty.Properties.ReadOnly = true;
            this.cBlankEmpty.Size = new System.Drawing.Size(112, 19);
            this.cBlankEmpty.TabIndex = 8;
            // 
            // cProtocolsCount
            // 
            this.cProtocolsCount.EditValue = "";
            this.cProtocolsCount.Location = new System.Drawing.Point(309, 118);
            this.cProtocolsCount.Name = "cProtocolsCount";
            this.cProtocolsCount.Properties.ReadOnly = true;
            this.cProtocolsCount.Size = new System.Drawing.Size(231, 20);
            this.cProtocolsCount.TabIndex = 7;
            // 
            // cCount
            // 
            this.cCount.EditValue = "";
            this.cCount.Location = new System.Drawing.Point(117, 118);
            this.cCount.Name = "cCount";
            this.cCount.Properties.ReadOnly = true;
            this.cCount.Size = new System.Drawing.Size(82, 20);
            this.cCount.TabIndex = 6;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(56, 95);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 13);
            this.label19.TabIndex = 39;
            this.label19.Text = "Вариант:";
            // 
            // cVariant
            // 
            this.cVariant.EditValue = "";
            this.cVariant.Location = new System.Drawing.Point(117, 92);
            this.cVariant.Name = "cVariant";
            this.cVariant.Properties.ReadOnly = true;
            this.cVariant.Size = new System.Drawing.Size(423, 20);
            this.cVariant.TabIndex = 5;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(465, 269);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(93, 23);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "Закрыть";
            // 
            // BlanksComplectDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(562, 294);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BlanksComplectDialogBase";
            this.Text = "Бланки участника";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBlankEmpty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cProtocolsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cVariant.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
