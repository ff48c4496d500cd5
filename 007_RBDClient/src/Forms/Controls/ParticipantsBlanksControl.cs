/*
 * Shows a grid of participant blank sets on top and, below it, a tab control with the details of
 * each sheet of the chosen set. The write-only interface properties take values from a presenter.
 * Each one copies its value into the matching editors on the standard pages and on the essay
 * (Opus) pages, and most registration values also go to the embedded blankFirstGiaControl.
 * SetupGridControl picks one of the two layouts by removing tabs and grid columns, which decides
 * which copies are seen. Buttons on the answer-sheet pages open modal marks dialogs for the
 * selected row's sheet ids.
 */
namespace RBD.Client.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using Common.Entity;
    using ControlCommon;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTab;
    using MVP;
    using RBD.Client.Forms.Dialogs;
    using RBD.Client.Forms.Dialogs.MVP;
    using RBD.Common;
    using RBD.Common.Enums;

    /// <summary>
    /// Контрол вывода бланков участника
    /// </summary>
    [IgnoreSaveSettings]
    public class ParticipantsBlanksControl : UserControlBasePager, global::RBD.Client.Forms.Controls.MVP.IParticipantsBlanks
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        /// <summary>
        /// Panel in the lower split pane that holds xtraTabControl1; the grid sits in the upper
        /// pane, which starts 200 pixels high.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl appealDetailContainer;
        private DevExpress.XtraGrid.Columns.GridColumn schoolCodeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn stationCodeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn variantGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn regBlankGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn blankOneGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn blankTwoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn extraBlanksCountGridColumn;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        /// <summary>
        /// Registration-sheet page of the standard layout, tagged BlanksCardPages.PageOne; the tab
        /// control starts with this page selected.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageBlankRegistaration;
        private DevExpress.XtraEditors.CheckEdit rValuableReason;
        private DevExpress.XtraEditors.CheckEdit rPartDeleted;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit rOrgSign;
        private DevExpress.XtraEditors.TextEdit rPartSign;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit rSex;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit rNum;
        private DevExpress.XtraEditors.TextEdit rSeries;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit rFIO;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit rBarCode;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit rAudNum;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit rStationCode;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit rSchoolCode;
        private DevExpress.XtraEditors.TextEdit rExam;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Answer sheet No. 1 page, tagged BlanksCardPages.PageTwo; it holds the answersB button.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageBlank1;
        private DevExpress.XtraEditors.SimpleButton answersB;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.TextEdit abPartSign;
        private DevExpress.XtraEditors.TextEdit abVariant;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit abBarCode;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.TextEdit abAudNum;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.TextEdit abStationCode;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.TextEdit abSchoolCode;
        private DevExpress.XtraEditors.TextEdit abExam;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Answer sheet No. 2 page, tagged BlanksCardPages.PageThree; it holds the C-sheet fields
        /// and the protocols button.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private DevExpress.XtraEditors.SimpleButton protocolsbytasks;
        private DevExpress.XtraEditors.CheckEdit cBlankEmpty;
        private DevExpress.XtraEditors.TextEdit cProtocolsCount;
        private DevExpress.XtraEditors.TextEdit cCount;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.TextEdit cVariant;
        private System.Windows.Forms.Label label20;
        private DevExpress.XtraEditors.TextEdit cBarcode;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.TextEdit cAudNum;
        private System.Windows.Forms.Label label22;
        private DevExpress.XtraEditors.TextEdit cStationCode;
        private System.Windows.Forms.Label label23;
        private DevExpress.XtraEditors.TextEdit cSchoolCode;
        private DevExpress.XtraEditors.TextEdit cExam;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// Essay registration page; unlike the standard pages it carries no BlanksCardPages tag.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private System.Windows.Forms.Label label28;
        private DevExpress.XtraEditors.TextEdit rPartSignOpus;
        private System.Windows.Forms.Label label29;
        private DevExpress.XtraEditors.TextEdit rSexOpus;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private DevExpress.XtraEditors.TextEdit rNumOpus;
        private DevExpress.XtraEditors.TextEdit rSeriesOpus;
        private System.Windows.Forms.Label label32;
        private DevExpress.XtraEditors.TextEdit rFIOOpus;
        private System.Windows.Forms.Label label33;
        private DevExpress.XtraEditors.TextEdit rBarCodeOpus;
        private System.Windows.Forms.Label label34;
        private DevExpress.XtraEditors.TextEdit rAudNumOpus;
        private System.Windows.Forms.Label label35;
        /// <summary>
        /// Although the name suggests a school code, the essay page labels this editor "Код ОО
        /// сдачи" and RStationCode is what fills it.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit schoolCodeTextEdit;
        private System.Windows.Forms.Label label36;
        private DevExpress.XtraEditors.TextEdit rSchoolCodeOpus;
        private DevExpress.XtraEditors.TextEdit rExamOpus;
        private System.Windows.Forms.Label label37;
        private DevExpress.XtraEditors.TextEdit rVariant;
        private System.Windows.Forms.Label label27;
        private DevExpress.XtraEditors.TextEdit mark5StringTextEdit;
        private System.Windows.Forms.Label label38;
        /// <summary>
        /// Embedded results view handed out through OpusResults, so a presenter can fill it
        /// directly.
        /// </summary>
        private OpusResultsControl opusResultsControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.TextEdit abVariantOpus;
        private System.Windows.Forms.Label label39;
        private DevExpress.XtraEditors.TextEdit abExamOpus;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label42;
        private DevExpress.XtraEditors.TextEdit abAudNumOpus;
        private System.Windows.Forms.Label label43;
        private DevExpress.XtraEditors.TextEdit abStationCodeOpus;
        private System.Windows.Forms.Label label44;
        private DevExpress.XtraEditors.TextEdit abSchoolCodeOpus;
        private System.Windows.Forms.Label label41;
        private DevExpress.XtraEditors.TextEdit abBarCodeOpus;
        /// <summary>
        /// Second answer-sheet No. 1 page tagged PageTwoGia; the designer sets PageVisible to
        /// false, so it stays hidden until PageVisible is set to true.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageBlank1Gia;
        private RBD.Client.Forms.Controls.BlankControls.BlankFirstControl blankFirstGiaControl;
        private DevExpress.XtraEditors.CheckEdit rValuableReasonOpus;
        private DevExpress.XtraEditors.CheckEdit rPartDeletedOpus;
        /// <summary>
        /// Read-only check edit whose designer EditValue is true; VoiceOvz only changes its
        /// visibility, so when it is visible it always shows as checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit voiceOvzLabel;
        private DevExpress.XtraGrid.Columns.GridColumn examNameGridColumn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ParticipantsBlanksControl"/>.
        /// </summary>
        public ParticipantsBlanksControl()
        {
            // InitializeComponent must run first, because SetupControls receives the tab control
            // and grid fields, which are null until the designer code creates them.
            this.InitializeComponent();
            this.SetupControls(this.xtraTabControl1, this.gridControl1);
        }

        /// <summary>
        /// Подписка на события панели инструментов
        /// </summary>
        public override void SubscribeToEvents()
        {
            // The base subscription runs first, and then the Search action is bound to this
            // control's handler.
            base.SubscribeToEvents();
            Toolbar.SetAction(ContentToolbarActions.Search, new EventHandler(this.ToolbarSearch));
            // Adds a Print group with an empty caption and a null handler, so the group itself
            // triggers nothing from here.
            Toolbar.AddGroupAction(ContentToolbarActions.Print, string.Empty, (EventHandler)null);
        }

        #region Реализация IParticipantsBlanksControl

        #region ISheetRView interface

        /// <summary>
        /// Установка экзамена
        /// </summary>
        public string RExamString
        {
            set
            {
                // Writes the exam text to the standard registration page, the essay registration
                // page and the GIA control, so the value is right whichever layout is kept.
                this.rExam.Text = value;
                this.rExamOpus.Text = value;
                blankFirstGiaControl.RExamString = value;
            }
        }

        /// <summary>
        /// Код образовательного учреждения
        /// </summary>
        public int RSchoolCode
        {
            set
            {
                // The int is shown as plain ToString with no sentinel check, so a value of -1
                // would be shown as "-1", unlike the C-sheet setters.
                this.rSchoolCode.Text = value.ToString();
                this.rSchoolCodeOpus.Text = value.ToString();
                blankFirstGiaControl.RSchoolCode = value;
            }
        }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int RStationCode
        {
            set
            {
                // The station code goes to rStationCode and also to schoolCodeTextEdit, so in the
                // essay layout the same number appears under the "Код ОО сдачи" label.
                this.rStationCode.Text = value.ToString();
                this.schoolCodeTextEdit.Text = value.ToString();
                blankFirstGiaControl.RStationCode = value;
            }
        }

        /// <summary>
        /// Код аудитории
        /// </summary>
        public string RAuditoriumCode
        {
            set
            {
                this.rAudNum.Text = value;
                this.rAudNumOpus.Text = value;
                blankFirstGiaControl.RAuditoriumCode = value;
            }
        }

        /// <summary>
        /// Штрихкод бланка
        /// </summary>
        public string RBarcode
        {
            set
            {
                this.rBarCode.Text = value;
                this.rBarCodeOpus.Text = value;
                blankFirstGiaControl.RBarcode = value;
            }
        }

        #region Реализация IViewFIO

        /// <summary>
        /// Фамилия Имя Отчество
        /// </summary>
        public string RFIO
        {
            set
            {
                this.rFIO.Text = value;
                this.rFIOOpus.Text = value;
                blankFirstGiaControl.RFIO = value;
            }
        }

        #endregion

        #region Реализация IViewDocument

        /// <summary>
        /// Серия документа
        /// </summary>
        public string RDocSeries
        {
            set
            {
                this.rSeries.Text = value;
                this.rSeriesOpus.Text = value;
                blankFirstGiaControl.RDocSeries = value;
            }
        }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string RDocNumber
        {
            set
            {
                this.rNum.Text = value;
                this.rNumOpus.Text = value;
                blankFirstGiaControl.RDocNumber = value;
            }
        }

        #endregion

        #region Реализация IViewSex

        /// <summary>
        /// Пол
        /// </summary>
        public Gender RSex
        {
            set
            {
                // The enum's description text is shown instead of its name, and the raw Gender
                // value is passed to the GIA control.
                this.rSex.Text = value.GetDescription();
                this.rSexOpus.Text = value.GetDescription();
                blankFirstGiaControl.RSex = value;
            }
        }

        #endregion

        /// <summary>
        /// Есть/Нет подпись участника
        /// </summary>
        public bool RPartSign
        {
            set
            {
                // The boolean becomes the display words "Есть" or "Нет"; for example, true shows
                // "Есть" on both pages.
                this.rPartSign.Text = value ? "Есть" : "Нет";
                this.rPartSignOpus.Text = value ? "Есть" : "Нет";
                blankFirstGiaControl.RPartSign = value;
            }
        }

        /// <summary>
        /// Подпись организатора
        /// </summary>
        public string ROrgSign
        {
            set
            {
                // Has no essay-page copy, because the essay registration page has no
                // organiser-signature editor.
                this.rOrgSign.Text = value;
                blankFirstGiaControl.ROrgSign = value;
            }
        }

        /// <summary>
        /// Удален ли участник
        /// </summary>
        public bool RPartRemoved
        {
            set
            {
                // The chained assignment sets Visible and then Checked to the same value, so the
                // box is shown only when the value is true, and it is always checked when shown.
                this.rPartDeleted.Checked = this.rPartDeleted.Visible = value;
                this.rPartDeletedOpus.Checked = this.rPartDeletedOpus.Visible = value;
                blankFirstGiaControl.RPartDeleted = value;
            }
        }

        /// <summary>
        /// Удален ли участник по уважительной причине
        /// </summary>
        public bool RRemovedByValuableReason
        {
            set
            {
                // Same pattern as RPartRemoved: the read-only box appears, checked, only for true,
                // and disappears for false.
                this.rValuableReason.Checked = this.rValuableReason.Visible = value;
                this.rValuableReasonOpus.Checked = this.rValuableReasonOpus.Visible = value;
                blankFirstGiaControl.RValuableReason = value;
            }
        }
        #endregion


        #region IViewABSheetNoHeader

        /// <summary>
        /// Экзамен
        /// </summary>
        public string ABExamString
        {
            set
            {
                // One chained assignment puts the same string into the standard and essay
                // answer-sheet editors; unlike the registration setters, nothing goes to the GIA
                // control.
                this.abExam.Text = this.abExamOpus.Text = value;
            }
        }

        /// <summary>
        /// Код образовательного учреждения
        /// </summary>
        public int ABSchoolCode
        {
            set
            {
                // The standard and essay editors get the same text from a single ToString call.
                this.abSchoolCode.Text = this.abSchoolCodeOpus.Text = value.ToString();
            }
        }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int ABStationCode
        {
            set
            {
                // On the essay page the editor receiving the station code is labelled "Код ОО
                // сдачи", which mirrors what RStationCode does.
                this.abStationCode.Text = this.abStationCodeOpus.Text = value.ToString();
            }
        }

        /// <summary>
        /// Код аудитории
        /// </summary>
        public string ABAuditoriumCode
        {
            set
            {
                this.abAudNum.Text = this.abAudNumOpus.Text = value;
            }
        }

        /// <summary>
        /// Штрихкод бланка
        /// </summary>
        public string ABBarcode
        {
            set
            {
                this.abBarCode.Text = this.abBarCodeOpus.Text = value;
            }
        }

        /// <summary>
        /// Номер варианта
        /// </summary>
        public int? ABVariant
        {
            set
            {
                // A null variant clears both editors to an empty string, while 7 shows "7". This
                // is the only AB setter that also passes its value to the GIA control.
                this.abVariant.Text =
                    this.abVariantOpus.Text = value.HasValue ? value.ToString() : string.Empty;
                blankFirstGiaControl.ABVariant = value;
            }
        }

        /// <summary>
        /// Подпись участника
        /// </summary>
        public bool ABPartSign
        {
            set
            {
                // Only the standard page gets this value; the essay answer page has no signature
                // editor.
                this.abPartSign.Text = value ? "Есть" : "Нет";
            }
        }

        #endregion

        #region IViewCSheetNoHeader

        /// <summary>
        /// Экзамен
        /// </summary>
        public string CExamString
        {
            set
            {
                this.cExam.Text = value;
            }
        }

        /// <summary>
        /// Код образовательного учреждения
        /// </summary>
        public int CSchoolCode
        {
            set
            {
                this.cSchoolCode.Text = value.ToString();
            }
        }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int CStationCode
        {
            set
            {
                // -1 stands for no value and leaves the editor empty, so -1 shows "" while 0 shows
                // "0"; CSchoolCode above has no such check.
                this.cStationCode.Text = value != -1 ? value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Код аудитории
        /// </summary>
        public string CAuditoriumCode
        {
            set
            {
                this.cAudNum.Text = value;
            }
        }

        /// <summary>
        /// Штрихкод бланка
        /// </summary>
        public string CBarcode
        {
            set
            {
                this.cBarcode.Text = value;
            }
        }

        /// <summary>
        /// Вариант
        /// </summary>
        public int CVariant
        {
            set
            {
                // Uses the same -1 rule as CStationCode: -1 gives an empty editor, and any other
                // number, such as 3, is shown as its digits.
                this.cVariant.Text = value != -1 ? value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Кол-во дополнительных бланков
        /// </summary>
        public int CAdditionalBlanksCount
        {
            set
            {
                // Uses the same -1 rule, so 0 extra blanks shows "0" and only -1 blanks the
                // editor.
                this.cCount.Text = value != -1 ? value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Протоколы
        /// </summary>
        public string CProtocols
        {
            set
            {
                this.cProtocolsCount.Text = value;
            }
        }

        /// <summary>
        /// Пуст ли бланк
        /// </summary>
        public bool CBlankEmtpy
        {
            set
            {
                // The box is visible and checked only when the sheet is empty, following the same
                // pattern as the removal flags.
                this.cBlankEmpty.Checked = this.cBlankEmpty.Visible = value;
            }
        }

        #endregion

        #region Implementation of ISheetRViewOpus

        /// <summary>
        /// Номер темы (текста)
        /// </summary>
        public string VariantCode
        {
            set
            {
                // Shows the topic code in the essay page editor labelled "Номер темы (текста)";
                // the standard layout has no editor for it.
                this.rVariant.Text = value;
            }
        }

        /// <summary>
        /// Sets the mark5 String result.
        /// </summary>
        /// 
        /// <value>
        /// The mark5 String result.
        /// </value>
        public string Mark5StringResult
        {
            set
            {
                this.mark5StringTextEdit.Text = value;
            }
        }

        /// <summary>
        /// Gets the opus results.
        /// </summary>
        /// 
        /// <value>
        /// The opus results.
        /// </value>
        public IOpusResultsView OpusResults
        {
            // Returns the embedded control itself, so whatever the presenter sets on the returned
            // view appears straight away on the essay page.
            get { return opusResultsControl1; }
        }

        /// <summary>
        /// Сдавал в устной форме
        /// </summary>
        public bool VoiceOvz
        {
            set
            {
                // Only visibility changes, so the designer's checked state is what the user sees
                // whenever the box is shown.
                voiceOvzLabel.Visible = value;
            }
        }

        #endregion

        #endregion

        #region Событие контрола

        private void answersA_Click(object sender, EventArgs e)
        {
            // Asks for the OneToNineteen task range; ABCMarksDialogShow applies the same selection
            // and sheet-id checks as the answersB handler.
            this.ABCMarksDialogShow(TaskType.OneToNineteen);
        }

        private void ABCMarksDialogShow(TaskType taskType)
        {
            // SelectedRow never returns null because of its NullObject fallback, so the guard
            // depends on IsRowSelected and on the row having an AB sheet id; without both, the
            // click does nothing.
            if (IsRowSelected && SelectedRow.ABSheetId.HasValue)
            {
                // The dialog gets the sheet id, the participant id and the task range, and opens
                // modally with this control as owner, so the control is blocked until the dialog
                // closes.
                new ABCMarksPresenter(
                    typeof(ABCMarksDialog), SelectedRow.ABSheetId.Value, SelectedRow.ParticipantId, taskType)
                    .ShowDialog(this);
            }
        }

        private void answersB_Click(object sender, EventArgs e)
        {
            // Wired to the "Ответы" button on the answer sheet No. 1 page; it asks for the
            // TwentyToThirty task range of the same sheet.
            this.ABCMarksDialogShow(TaskType.TwentyToThirty);
        }

        private void protocolsbytasks_Click(object sender, EventArgs e)
        {
            // Opens only when a row is selected and it has a C sheet id; unlike the AB dialog,
            // CMarksPresenter takes no task range.
            if (IsRowSelected && SelectedRow.CSheetId.HasValue)
            {
                // Shown modally with this control as owner, with the selected row's C sheet and
                // participant ids.
                new CMarksPresenter(
                    typeof(CMarksDialog), SelectedRow.CSheetId.Value, SelectedRow.ParticipantId)
                    .ShowDialog(this);
            }
        }

        #endregion

        #region Свойства контрола

        /// <summary>
        /// Выбранны элемнт
        /// </summary>
        public ParticipantBlankComplect SelectedRow
        {
            get
            {
                // The `as` cast turns a missing selection or an object of another type into null,
                // and `??` then replaces it with NullObject, so callers can read members without a
                // null check.
                return SelectedObject as ParticipantBlankComplect ?? ParticipantBlankComplect.NullObject;
            }
        }

        #endregion

        #region Методы контрола

        /// <summary>
        /// Настройка таблицы в зависимости от типа теста
        /// </summary>
        /// <param name="testTypeCode">The test type code.</param>
        public void SetupGridControl(TestTypeCode testTypeCode)
        {
            // For the essay (Opus) the school/station columns are relabelled as registration and sitting
            // school, the variant column becomes the topic number, and the four sheet columns are
            // dropped; every other test type instead loses the two essay tabs. Call this once: the
            // tabs and columns are removed from their collections, not hidden, so a second call
            // cannot bring back what the first took away.
            if (testTypeCode == TestTypeCode.Opus)
            {
                this.schoolCodeGridColumn.Caption = "Код ОО регистрации";
                this.stationCodeGridColumn.Caption = "Код ОО сдачи";

                this.variantGridColumn.Caption = "Номер темы (текста)";
                this.gridView2.Columns.Remove(this.regBlankGridColumn);
                this.gridView2.Columns.Remove(this.blankOneGridColumn);
                this.gridView2.Columns.Remove(this.blankTwoGridColumn);
                this.gridView2.Columns.Remove(this.extraBlanksCountGridColumn);

                // The GIA/EGE pages go and only xtraTabPage4 and xtraTabPage5 stay, so the
                // essay setters that write to the *Opus editors are the only ones whose values
                // reach the screen.
                this.xtraTabControl1.TabPages.Remove(this.tabPageBlankRegistaration);
                this.xtraTabControl1.TabPages.Remove(this.tabPageBlank1);
                this.xtraTabControl1.TabPages.Remove(this.tabPageBlank1Gia);
                this.xtraTabControl1.TabPages.Remove(this.xtraTabPage3);                   
            }
            else
            {
                // In the non-essay branch, tabPageBlank1Gia stays in the collection, but it
                // remains hidden because the designer gave it PageVisible false.
                this.xtraTabControl1.TabPages.Remove(this.xtraTabPage4);
                this.xtraTabControl1.TabPages.Remove(this.xtraTabPage5);
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped here; child
            // controls are disposed through base.Dispose and the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must run on both paths so the control's own handle and children are
            // released.
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.schoolCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.stationCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.examNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.variantGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.regBlankGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.blankOneGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.blankTwoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.extraBlanksCountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.appealDetailContainer = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageBlankRegistaration = new DevExpress.XtraTab.XtraTabPage();
            this.rValuableReason = new DevExpress.XtraEditors.CheckEdit();
            this.rPartDeleted = new DevExpress.XtraEditors.CheckEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.rOrgSign = new DevExpress.XtraEditors.TextEdit();
            this.rPartSign = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.rSex = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.rNum = new DevExpress.XtraEditors.TextEdit();
            this.rSeries = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.rFIO = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.rBarCode = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.rAudNum = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.rStationCode = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.rSchoolCode = new DevExpress.XtraEditors.TextEdit();
            this.rExam = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.voiceOvzLabel = new DevExpress.XtraEditors.CheckEdit();
            this.rValuableReasonOpus = new DevExpress.XtraEditors.CheckEdit();
            this.rPartDeletedOpus = new DevExpress.XtraEditors.CheckEdit();
            this.opusResultsControl1 = new RBD.Client.Forms.Controls.OpusResultsControl();
            this.mark5StringTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label38 = new System.Windows.Forms.Label();
            this.rVariant = new DevExpress.XtraEditors.TextEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.rPartSignOpus = new DevExpress.XtraEditors.TextEdit();
            this.label29 = new System.Windows.Forms.Label();
            this.rSexOpus = new DevExpress.XtraEditors.TextEdit();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.rNumOpus = new DevExpress.XtraEditors.TextEdit();
            this.rSeriesOpus = new DevExpress.XtraEditors.TextEdit();
            this.label32 = new System.Windows.Forms.Label();
            this.rFIOOpus = new DevExpress.XtraEditors.TextEdit();
            this.label33 = new System.Windows.Forms.Label();
            this.rBarCodeOpus = new DevExpress.XtraEditors.TextEdit();
            this.label34 = new System.Windows.Forms.Label();
            this.rAudNumOpus = new DevExpress.XtraEditors.TextEdit();
            this.label35 = new System.Windows.Forms.Label();
            this.schoolCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label36 = new System.Windows.Forms.Label();
            this.rSchoolCodeOpus = new DevExpress.XtraEditors.TextEdit();
            this.rExamOpus = new DevExpress.XtraEditors.TextEdit();
            this.label37 = new System.Windows.Forms.Label();
            this.tabPageBlank1 = new DevExpress.XtraTab.XtraTabPage();
            this.answersB = new DevExpress.XtraEditors.SimpleButton();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.abPartSign = new DevExpress.XtraEditors.TextEdit();
            this.abVariant = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.abBarCode = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.abAudNum = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.abStationCode = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.abSchoolCode = new DevExpress.XtraEditors.TextEdit();
            this.abExam = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPageBlank1Gia = new DevExpress.XtraTab.XtraTabPage();
            this.blankFirstGiaControl = new RBD.Client.Forms.Controls.BlankControls.BlankFirstControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.protocolsbytasks = new DevExpress.XtraEditors.SimpleButton();
            this.cBlankEmpty = new DevExpress.XtraEditors.CheckEdit();
            this.cProtocolsCount = new DevExpress.XtraEditors.TextEdit();
            this.cCount = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.cVariant = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.cBarcode = new DevExpress.XtraEditors.TextEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.cAudNum = new DevExpress.XtraEditors.TextEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.cStationCode = new DevExpress.XtraEditors.TextEdit();
            this.label23 = new System.Windows.Forms.Label();
            this.cSchoolCode = new DevExpress.XtraEditors.TextEdit();
            this.cExam = new DevExpress.XtraEditors.TextEdit();
            this.label24 = new System.Windows.Forms.Label();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.abVariantOpus = new DevExpress.XtraEditors.TextEdit();
            this.label39 = new System.Windows.Forms.Label();
            this.abExamOpus = new DevExpress.XtraEditors.TextEdit();
            this.label45 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.abAudNumOpus = new DevExpress.XtraEditors.TextEdit();
            this.label43 = new System.Windows.Forms.Label();
            this.abStationCodeOpus = new DevExpress.XtraEditors.TextEdit();
            this.label44 = new System.Windows.Forms.Label();
            this.abSchoolCodeOpus = new DevExpress.XtraEditors.TextEdit();
            this.label41 = new System.Windows.Forms.Label();
            this.abBarCodeOpus = new DevExpress.XtraEditors.TextEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appealDetailContainer)).BeginInit();
            this.appealDetailContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageBlankRegistaration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOrgSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFIO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rAudNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rStationCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSchoolCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rExam.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceOvzLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReasonOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeletedOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mark5StringTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartSignOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSexOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNumOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSeriesOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFIOOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBarCodeOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rAudNumOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schoolCodeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSchoolCodeOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rExamOpus.Properties)).BeginInit();
            this.tabPageBlank1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abPartSign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abAudNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abStationCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abSchoolCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abExam.Properties)).BeginInit();
            this.tabPageBlank1Gia.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBlankEmpty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cProtocolsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cVariant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBarcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAudNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cStationCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSchoolCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cExam.Properties)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abVariantOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abExamOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abAudNumOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abStationCodeOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abSchoolCodeOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abBarCodeOpus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.appealDetailContainer);
            this.splitContainer1.Size = new System.Drawing.Size(900, 507);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.gridControl1.Size = new System.Drawing.Size(900, 200);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView1});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView2.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseBorderColor = true;
            this.gridView2.Appearance.Row.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseTextOptions = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.schoolCodeGridColumn,
            this.stationCodeGridColumn,
            this.gridColumn3,
            this.gridColumn4,
            this.examNameGridColumn,
            this.variantGridColumn,
            this.regBlankGridColumn,
            this.blankOneGridColumn,
            this.blankTwoGridColumn,
            this.extraBlanksCountGridColumn});
            this.gridView2.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView2.DetailHeight = 390;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView2.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsFilter.AllowMRUFilterList = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // schoolCodeGridColumn
            // 
            this.schoolCodeGridColumn.Caption = "Код ОО";
            this.schoolCodeGridColumn.FieldName = "SchoolCode";
            this.schoolCodeGridColumn.Name = "schoolCodeGridColumn";
            this.schoolCodeGridColumn.OptionsColumn.AllowEdit = false;
            this.schoolCodeGridColumn.OptionsColumn.AllowFocus = false;
            this.schoolCodeGridColumn.OptionsColumn.ReadOnly = true;
            this.schoolCodeGridColumn.Visible = true;
            this.schoolCodeGridColumn.VisibleIndex = 0;
            this.schoolCodeGridColumn.Width = 64;
            // 
            // stationCodeGridColumn
            // 
            this.stationCodeGridColumn.Caption = "Код ППЭ";
            this.stationCodeGridColumn.FieldName = "StationCode";
            this.stationCodeGridColumn.Name = "stationCodeGridColumn";
            this.stationCodeGridColumn.OptionsColumn.AllowEdit = false;
            this.stationCodeGridColumn.OptionsColumn.AllowFocus = false;
            this.stationCodeGridColumn.OptionsColumn.ReadOnly = true;
            this.stationCodeGridColumn.Visible = true;
            this.stationCodeGridColumn.VisibleIndex = 1;
            this.stationCodeGridColumn.Width = 64;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "ФИО";
            this.gridColumn3.FieldName = "Fio";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.SummaryItem.DisplayFormat = "Кол-во бланков: {0}";
            this.gridColumn3.SummaryItem.FieldName = "PagerCount";
            this.gridColumn3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn3.SummaryItem.Tag = 1;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 136;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Документ";
            this.gridColumn4.FieldName = "Document";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowFocus = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 117;
            // 
            // examNameGridColumn
            // 
            this.examNameGridColumn.Caption = "Экзамен";
            this.examNameGridColumn.FieldName = "ExamName";
            this.examNameGridColumn.Name = "examNameGridColumn";
            this.examNameGridColumn.Visible = true;
            this.examNameGridColumn.VisibleIndex = 4;
            // 
            // variantGridColumn
            // 
            this.variantGridColumn.Caption = "Вариант";
            this.variantGridColumn.FieldName = "Variant";
            this.variantGridColumn.Name = "variantGridColumn";
            this.variantGridColumn.OptionsColumn.AllowEdit = false;
            this.variantGridColumn.OptionsColumn.AllowFocus = false;
            this.variantGridColumn.OptionsColumn.ReadOnly = true;
            this.variantGridColumn.Visible = true;
            this.variantGridColumn.VisibleIndex = 5;
            this.variantGridColumn.Width = 74;
            // 
            // regBlankGridColumn
            // 
            this.regBlankGridColumn.Caption = "Бланк Регистрации";
            this.regBlankGridColumn.FieldName = "SheetR";
            this.regBlankGridColumn.Name = "regBlankGridColumn";
            this.regBlankGridColumn.OptionsColumn.AllowEdit = false;
            this.regBlankGridColumn.OptionsColumn.AllowFocus = false;
            this.regBlankGridColumn.OptionsColumn.ReadOnly = true;
            this.regBlankGridColumn.Visible = true;
            this.regBlankGridColumn.VisibleIndex = 6;
            this.regBlankGridColumn.Width = 109;
            // 
            // blankOneGridColumn
            // 
            this.blankOneGridColumn.Caption = "Бланк №1";
            this.blankOneGridColumn.FieldName = "SheetAB";
            this.blankOneGridColumn.Name = "blankOneGridColumn";
            this.blankOneGridColumn.OptionsColumn.AllowEdit = false;
            this.blankOneGridColumn.OptionsColumn.AllowFocus = false;
            this.blankOneGridColumn.OptionsColumn.ReadOnly = true;
            this.blankOneGridColumn.Visible = true;
            this.blankOneGridColumn.VisibleIndex = 7;
            this.blankOneGridColumn.Width = 134;
            // 
            // blankTwoGridColumn
            // 
            this.blankTwoGridColumn.Caption = "Бланк №2";
            this.blankTwoGridColumn.FieldName = "SheetC";
            this.blankTwoGridColumn.Name = "blankTwoGridColumn";
            this.blankTwoGridColumn.OptionsColumn.AllowEdit = false;
            this.blankTwoGridColumn.OptionsColumn.AllowFocus = false;
            this.blankTwoGridColumn.OptionsColumn.ReadOnly = true;
            this.blankTwoGridColumn.Visible = true;
            this.blankTwoGridColumn.VisibleIndex = 8;
            this.blankTwoGridColumn.Width = 86;
            // 
            // extraBlanksCountGridColumn
            // 
            this.extraBlanksCountGridColumn.Caption = "Доп. бланков";
            this.extraBlanksCountGridColumn.FieldName = "AdditionalBlanksCount";
            this.extraBlanksCountGridColumn.Name = "extraBlanksCountGridColumn";
            this.extraBlanksCountGridColumn.OptionsColumn.AllowEdit = false;
            this.extraBlanksCountGridColumn.OptionsColumn.AllowFocus = false;
            this.extraBlanksCountGridColumn.OptionsColumn.ReadOnly = true;
            this.extraBlanksCountGridColumn.Visible = true;
            this.extraBlanksCountGridColumn.VisibleIndex = 9;
            this.extraBlanksCountGridColumn.Width = 95;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // appealDetailContainer
            // 
            this.appealDetailContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.appealDetailContainer.Controls.Add(this.xtraTabControl1);
            this.appealDetailContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appealDetailContainer.Location = new System.Drawing.Point(0, 0);
            this.appealDetailContainer.Name = "appealDetailContainer";
            this.appealDetailContainer.Size = new System.Drawing.Size(900, 303);
            this.appealDetailContainer.TabIndex = 3;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPageBlankRegistaration;
            this.xtraTabControl1.Size = new System.Drawing.Size(900, 303);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBlankRegistaration,
            this.xtraTabPage4,
            this.tabPageBlank1,
            this.tabPageBlank1Gia,
            this.xtraTabPage3,
            this.xtraTabPage5});
            // 
            // tabPageBlankRegistaration
            // 
            this.tabPageBlankRegistaration.Controls.Add(this.rValuableReason);
            this.tabPageBlankRegistaration.Controls.Add(this.rPartDeleted);
            this.tabPageBlankRegistaration.Controls.Add(this.label11);
            this.tabPageBlankRegistaration.Controls.Add(this.label10);
            this.tabPageBlankRegistaration.Controls.Add(this.rOrgSign);
            this.tabPageBlankRegistaration.Controls.Add(this.rPartSign);
            this.tabPageBlankRegistaration.Controls.Add(this.label9);
            this.tabPageBlankRegistaration.Controls.Add(this.rSex);
            this.tabPageBlankRegistaration.Controls.Add(this.label8);
            this.tabPageBlankRegistaration.Controls.Add(this.label7);
            this.tabPageBlankRegistaration.Controls.Add(this.rNum);
            this.tabPageBlankRegistaration.Controls.Add(this.rSeries);
            this.tabPageBlankRegistaration.Controls.Add(this.label5);
            this.tabPageBlankRegistaration.Controls.Add(this.rFIO);
            this.tabPageBlankRegistaration.Controls.Add(this.label4);
            this.tabPageBlankRegistaration.Controls.Add(this.rBarCode);
            this.tabPageBlankRegistaration.Controls.Add(this.label3);
            this.tabPageBlankRegistaration.Controls.Add(this.rAudNum);
            this.tabPageBlankRegistaration.Controls.Add(this.label2);
            this.tabPageBlankRegistaration.Controls.Add(this.rStationCode);
            this.tabPageBlankRegistaration.Controls.Add(this.label1);
            this.tabPageBlankRegistaration.Controls.Add(this.rSchoolCode);
            this.tabPageBlankRegistaration.Controls.Add(this.rExam);
            this.tabPageBlankRegistaration.Controls.Add(this.label6);
            this.tabPageBlankRegistaration.Name = "tabPageBlankRegistaration";
            this.tabPageBlankRegistaration.Size = new System.Drawing.Size(891, 272);
            this.tabPageBlankRegistaration.Tag = RBD.Client.Forms.Controls.MVP.BlanksCardPages.PageOne;
            this.tabPageBlankRegistaration.Text = "Бланк регистрации";
            // 
            // rValuableReason
            // 
            this.rValuableReason.EditValue = true;
            this.rValuableReason.Location = new System.Drawing.Point(115, 221);
            this.rValuableReason.Name = "rValuableReason";
            this.rValuableReason.Properties.Caption = "Участник не закончил ЕГЭ по уважительной причине";
            this.rValuableReason.Properties.ReadOnly = true;
            this.rValuableReason.Size = new System.Drawing.Size(306, 19);
            this.rValuableReason.TabIndex = 12;
            // 
            // rPartDeleted
            // 
            this.rPartDeleted.EditValue = true;
            this.rPartDeleted.Location = new System.Drawing.Point(115, 196);
            this.rPartDeleted.Name = "rPartDeleted";
            this.rPartDeleted.Properties.Caption = "Участник был удален с экзамена";
            this.rPartDeleted.Properties.ReadOnly = true;
            this.rPartDeleted.Size = new System.Drawing.Size(199, 19);
            this.rPartDeleted.TabIndex = 11;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(302, 174);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(127, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Подпись организатора:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 174);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Подпись участника:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rOrgSign
            // 
            this.rOrgSign.EditValue = "";
            this.rOrgSign.Location = new System.Drawing.Point(434, 170);
            this.rOrgSign.Name = "rOrgSign";
            this.rOrgSign.Properties.ReadOnly = true;
            this.rOrgSign.Size = new System.Drawing.Size(106, 20);
            this.rOrgSign.TabIndex = 10;
            // 
            // rPartSign
            // 
            this.rPartSign.EditValue = "";
            this.rPartSign.Location = new System.Drawing.Point(117, 170);
            this.rPartSign.Name = "rPartSign";
            this.rPartSign.Properties.ReadOnly = true;
            this.rPartSign.Size = new System.Drawing.Size(106, 20);
            this.rPartSign.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(81, 147);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(30, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Пол:";
            // 
            // rSex
            // 
            this.rSex.EditValue = "";
            this.rSex.Location = new System.Drawing.Point(117, 144);
            this.rSex.Name = "rSex";
            this.rSex.Properties.ReadOnly = true;
            this.rSex.Size = new System.Drawing.Size(423, 20);
            this.rSex.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(289, 121);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Номер документа:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 121);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 13);
            this.label7.TabIndex = 18;
            this.label7.Text = "Серия документа:";
            // 
            // rNum
            // 
            this.rNum.EditValue = "";
            this.rNum.Location = new System.Drawing.Point(393, 118);
            this.rNum.Name = "rNum";
            this.rNum.Properties.ReadOnly = true;
            this.rNum.Size = new System.Drawing.Size(147, 20);
            this.rNum.TabIndex = 7;
            // 
            // rSeries
            // 
            this.rSeries.EditValue = "";
            this.rSeries.Location = new System.Drawing.Point(117, 118);
            this.rSeries.Name = "rSeries";
            this.rSeries.Properties.ReadOnly = true;
            this.rSeries.Size = new System.Drawing.Size(147, 20);
            this.rSeries.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(74, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "ФИО:";
            // 
            // rFIO
            // 
            this.rFIO.EditValue = "";
            this.rFIO.Location = new System.Drawing.Point(117, 92);
            this.rFIO.Name = "rFIO";
            this.rFIO.Properties.ReadOnly = true;
            this.rFIO.Size = new System.Drawing.Size(423, 20);
            this.rFIO.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(52, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Штрихкод:";
            // 
            // rBarCode
            // 
            this.rBarCode.EditValue = "";
            this.rBarCode.Location = new System.Drawing.Point(117, 66);
            this.rBarCode.Name = "rBarCode";
            this.rBarCode.Properties.Mask.ShowPlaceHolders = false;
            this.rBarCode.Properties.ReadOnly = true;
            this.rBarCode.Size = new System.Drawing.Size(423, 20);
            this.rBarCode.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(353, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Номер аудитории:";
            // 
            // rAudNum
            // 
            this.rAudNum.EditValue = "";
            this.rAudNum.Location = new System.Drawing.Point(458, 40);
            this.rAudNum.Name = "rAudNum";
            this.rAudNum.Properties.ReadOnly = true;
            this.rAudNum.Size = new System.Drawing.Size(82, 20);
            this.rAudNum.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Код ППЭ:";
            // 
            // rStationCode
            // 
            this.rStationCode.EditValue = "";
            this.rStationCode.Location = new System.Drawing.Point(265, 40);
            this.rStationCode.Name = "rStationCode";
            this.rStationCode.Properties.ReadOnly = true;
            this.rStationCode.Size = new System.Drawing.Size(82, 20);
            this.rStationCode.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Код ОО:";
            // 
            // rSchoolCode
            // 
            this.rSchoolCode.EditValue = "";
            this.rSchoolCode.Location = new System.Drawing.Point(117, 40);
            this.rSchoolCode.Name = "rSchoolCode";
            this.rSchoolCode.Properties.ReadOnly = true;
            this.rSchoolCode.Size = new System.Drawing.Size(82, 20);
            this.rSchoolCode.TabIndex = 1;
            // 
            // rExam
            // 
            this.rExam.EditValue = "";
            this.rExam.Location = new System.Drawing.Point(117, 14);
            this.rExam.Name = "rExam";
            this.rExam.Properties.ReadOnly = true;
            this.rExam.Size = new System.Drawing.Size(423, 20);
            this.rExam.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Экзамен:";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.voiceOvzLabel);
            this.xtraTabPage4.Controls.Add(this.rValuableReasonOpus);
            this.xtraTabPage4.Controls.Add(this.rPartDeletedOpus);
            this.xtraTabPage4.Controls.Add(this.opusResultsControl1);
            this.xtraTabPage4.Controls.Add(this.mark5StringTextEdit);
            this.xtraTabPage4.Controls.Add(this.label38);
            this.xtraTabPage4.Controls.Add(this.rVariant);
            this.xtraTabPage4.Controls.Add(this.label27);
            this.xtraTabPage4.Controls.Add(this.label28);
            this.xtraTabPage4.Controls.Add(this.rPartSignOpus);
            this.xtraTabPage4.Controls.Add(this.label29);
            this.xtraTabPage4.Controls.Add(this.rSexOpus);
            this.xtraTabPage4.Controls.Add(this.label30);
            this.xtraTabPage4.Controls.Add(this.label31);
            this.xtraTabPage4.Controls.Add(this.rNumOpus);
            this.xtraTabPage4.Controls.Add(this.rSeriesOpus);
            this.xtraTabPage4.Controls.Add(this.label32);
            this.xtraTabPage4.Controls.Add(this.rFIOOpus);
            this.xtraTabPage4.Controls.Add(this.label33);
            this.xtraTabPage4.Controls.Add(this.rBarCodeOpus);
            this.xtraTabPage4.Controls.Add(this.label34);
            this.xtraTabPage4.Controls.Add(this.rAudNumOpus);
            this.xtraTabPage4.Controls.Add(this.label35);
            this.xtraTabPage4.Controls.Add(this.schoolCodeTextEdit);
            this.xtraTabPage4.Controls.Add(this.label36);
            this.xtraTabPage4.Controls.Add(this.rSchoolCodeOpus);
            this.xtraTabPage4.Controls.Add(this.rExamOpus);
            this.xtraTabPage4.Controls.Add(this.label37);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(891, 272);
            this.xtraTabPage4.Text = "Бланк регистрации";
            // 
            // voiceOvzLabel
            // 
            this.voiceOvzLabel.EditValue = true;
            this.voiceOvzLabel.Location = new System.Drawing.Point(27, 236);
            this.voiceOvzLabel.Name = "voiceOvzLabel";
            this.voiceOvzLabel.Properties.Caption = "Сдавал в устной форме";
            this.voiceOvzLabel.Properties.ReadOnly = true;
            this.voiceOvzLabel.Size = new System.Drawing.Size(141, 19);
            this.voiceOvzLabel.TabIndex = 57;
            // 
            // rValuableReasonOpus
            // 
            this.rValuableReasonOpus.EditValue = true;
            this.rValuableReasonOpus.Location = new System.Drawing.Point(334, 236);
            this.rValuableReasonOpus.Name = "rValuableReasonOpus";
            this.rValuableReasonOpus.Properties.Caption = "Не закончил по уважительной причине";
            this.rValuableReasonOpus.Properties.ReadOnly = true;
            this.rValuableReasonOpus.Size = new System.Drawing.Size(231, 19);
            this.rValuableReasonOpus.TabIndex = 56;
            // 
            // rPartDeletedOpus
            // 
            this.rPartDeletedOpus.EditValue = true;
            this.rPartDeletedOpus.Location = new System.Drawing.Point(187, 236);
            this.rPartDeletedOpus.Name = "rPartDeletedOpus";
            this.rPartDeletedOpus.Properties.Caption = "Был удален с экзамена";
            this.rPartDeletedOpus.Properties.ReadOnly = true;
            this.rPartDeletedOpus.Size = new System.Drawing.Size(141, 19);
            this.rPartDeletedOpus.TabIndex = 55;
            // 
            // opusResultsControl1
            // 
            this.opusResultsControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.opusResultsControl1.Appearance.Options.UseBackColor = true;
            this.opusResultsControl1.Location = new System.Drawing.Point(242, 170);
            this.opusResultsControl1.MaximumSize = new System.Drawing.Size(400, 60);
            this.opusResultsControl1.MinimumSize = new System.Drawing.Size(297, 60);
            this.opusResultsControl1.Name = "opusResultsControl1";
            this.opusResultsControl1.Size = new System.Drawing.Size(315, 60);
            this.opusResultsControl1.TabIndex = 53;
            // 
            // mark5StringTextEdit
            // 
            this.mark5StringTextEdit.EditValue = "";
            this.mark5StringTextEdit.Location = new System.Drawing.Point(130, 196);
            this.mark5StringTextEdit.Name = "mark5StringTextEdit";
            this.mark5StringTextEdit.Properties.ReadOnly = true;
            this.mark5StringTextEdit.Size = new System.Drawing.Size(106, 20);
            this.mark5StringTextEdit.TabIndex = 52;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(5, 193);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(119, 26);
            this.label38.TabIndex = 51;
            this.label38.Text = "Результат сочинения \r\n(изложения):";
            this.label38.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rVariant
            // 
            this.rVariant.EditValue = "";
            this.rVariant.Location = new System.Drawing.Point(479, 14);
            this.rVariant.Name = "rVariant";
            this.rVariant.Properties.ReadOnly = true;
            this.rVariant.Size = new System.Drawing.Size(74, 20);
            this.rVariant.TabIndex = 50;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(356, 17);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(117, 13);
            this.label27.TabIndex = 49;
            this.label27.Text = "Номер темы (текста):";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(19, 174);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(110, 13);
            this.label28.TabIndex = 48;
            this.label28.Text = "Подпись участника:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rPartSignOpus
            // 
            this.rPartSignOpus.EditValue = "";
            this.rPartSignOpus.Location = new System.Drawing.Point(130, 170);
            this.rPartSignOpus.Name = "rPartSignOpus";
            this.rPartSignOpus.Properties.ReadOnly = true;
            this.rPartSignOpus.Size = new System.Drawing.Size(106, 20);
            this.rPartSignOpus.TabIndex = 38;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(94, 147);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(30, 13);
            this.label29.TabIndex = 47;
            this.label29.Text = "Пол:";
            // 
            // rSexOpus
            // 
            this.rSexOpus.EditValue = "";
            this.rSexOpus.Location = new System.Drawing.Point(130, 144);
            this.rSexOpus.Name = "rSexOpus";
            this.rSexOpus.Properties.ReadOnly = true;
            this.rSexOpus.Size = new System.Drawing.Size(423, 20);
            this.rSexOpus.TabIndex = 36;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(302, 121);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(100, 13);
            this.label30.TabIndex = 46;
            this.label30.Text = "Номер документа:";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(26, 121);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(100, 13);
            this.label31.TabIndex = 45;
            this.label31.Text = "Серия документа:";
            // 
            // rNumOpus
            // 
            this.rNumOpus.EditValue = "";
            this.rNumOpus.Location = new System.Drawing.Point(406, 118);
            this.rNumOpus.Name = "rNumOpus";
            this.rNumOpus.Properties.ReadOnly = true;
            this.rNumOpus.Size = new System.Drawing.Size(147, 20);
            this.rNumOpus.TabIndex = 34;
            // 
            // rSeriesOpus
            // 
            this.rSeriesOpus.EditValue = "";
            this.rSeriesOpus.Location = new System.Drawing.Point(130, 118);
            this.rSeriesOpus.Name = "rSeriesOpus";
            this.rSeriesOpus.Properties.ReadOnly = true;
            this.rSeriesOpus.Size = new System.Drawing.Size(147, 20);
            this.rSeriesOpus.TabIndex = 33;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(87, 95);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(34, 13);
            this.label32.TabIndex = 44;
            this.label32.Text = "ФИО:";
            // 
            // rFIOOpus
            // 
            this.rFIOOpus.EditValue = "";
            this.rFIOOpus.Location = new System.Drawing.Point(130, 92);
            this.rFIOOpus.Name = "rFIOOpus";
            this.rFIOOpus.Properties.ReadOnly = true;
            this.rFIOOpus.Size = new System.Drawing.Size(423, 20);
            this.rFIOOpus.TabIndex = 31;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(65, 69);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 13);
            this.label33.TabIndex = 43;
            this.label33.Text = "Штрихкод:";
            // 
            // rBarCodeOpus
            // 
            this.rBarCodeOpus.EditValue = "";
            this.rBarCodeOpus.Location = new System.Drawing.Point(130, 66);
            this.rBarCodeOpus.Name = "rBarCodeOpus";
            this.rBarCodeOpus.Properties.Mask.ShowPlaceHolders = false;
            this.rBarCodeOpus.Properties.ReadOnly = true;
            this.rBarCodeOpus.Size = new System.Drawing.Size(423, 20);
            this.rBarCodeOpus.TabIndex = 30;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(380, 43);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(93, 13);
            this.label34.TabIndex = 40;
            this.label34.Text = "Номер кабинета:";
            // 
            // rAudNumOpus
            // 
            this.rAudNumOpus.EditValue = "";
            this.rAudNumOpus.Location = new System.Drawing.Point(479, 40);
            this.rAudNumOpus.Name = "rAudNumOpus";
            this.rAudNumOpus.Properties.ReadOnly = true;
            this.rAudNumOpus.Size = new System.Drawing.Size(74, 20);
            this.rAudNumOpus.TabIndex = 29;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(210, 43);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(83, 13);
            this.label35.TabIndex = 37;
            this.label35.Text = "Код ОО сдачи:";
            // 
            // schoolCodeTextEdit
            // 
            this.schoolCodeTextEdit.EditValue = "";
            this.schoolCodeTextEdit.Location = new System.Drawing.Point(299, 40);
            this.schoolCodeTextEdit.Name = "schoolCodeTextEdit";
            this.schoolCodeTextEdit.Properties.ReadOnly = true;
            this.schoolCodeTextEdit.Size = new System.Drawing.Size(74, 20);
            this.schoolCodeTextEdit.TabIndex = 28;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(76, 43);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(50, 13);
            this.label36.TabIndex = 35;
            this.label36.Text = "Код ОО:";
            // 
            // rSchoolCodeOpus
            // 
            this.rSchoolCodeOpus.EditValue = "";
            this.rSchoolCodeOpus.Location = new System.Drawing.Point(130, 40);
            this.rSchoolCodeOpus.Name = "rSchoolCodeOpus";
            this.rSchoolCodeOpus.Properties.ReadOnly = true;
            this.rSchoolCodeOpus.Size = new System.Drawing.Size(74, 20);
            this.rSchoolCodeOpus.TabIndex = 27;
            // 
            // rExamOpus
            // 
            this.rExamOpus.EditValue = "";
            this.rExamOpus.Location = new System.Drawing.Point(130, 14);
            this.rExamOpus.Name = "rExamOpus";
            this.rExamOpus.Properties.ReadOnly = true;
            this.rExamOpus.Size = new System.Drawing.Size(220, 20);
            this.rExamOpus.TabIndex = 26;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(53, 17);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(71, 13);
            this.label37.TabIndex = 32;
            this.label37.Text = "Вид работы:";
            // 
            // tabPageBlank1
            // 
            this.tabPageBlank1.Controls.Add(this.answersB);
            this.tabPageBlank1.Controls.Add(this.label18);
            this.tabPageBlank1.Controls.Add(this.label17);
            this.tabPageBlank1.Controls.Add(this.abPartSign);
            this.tabPageBlank1.Controls.Add(this.abVariant);
            this.tabPageBlank1.Controls.Add(this.label12);
            this.tabPageBlank1.Controls.Add(this.abBarCode);
            this.tabPageBlank1.Controls.Add(this.label13);
            this.tabPageBlank1.Controls.Add(this.abAudNum);
            this.tabPageBlank1.Controls.Add(this.label14);
            this.tabPageBlank1.Controls.Add(this.abStationCode);
            this.tabPageBlank1.Controls.Add(this.label15);
            this.tabPageBlank1.Controls.Add(this.abSchoolCode);
            this.tabPageBlank1.Controls.Add(this.abExam);
            this.tabPageBlank1.Controls.Add(this.label16);
            this.tabPageBlank1.Name = "tabPageBlank1";
            this.tabPageBlank1.Size = new System.Drawing.Size(891, 272);
            this.tabPageBlank1.Tag = RBD.Client.Forms.Controls.MVP.BlanksCardPages.PageTwo;
            this.tabPageBlank1.Text = "Бланк ответов №1";
            // 
            // answersB
            // 
            this.answersB.Location = new System.Drawing.Point(375, 122);
            this.answersB.Name = "answersB";
            this.answersB.Size = new System.Drawing.Size(165, 23);
            this.answersB.TabIndex = 8;
            this.answersB.Text = "Ответы";
            this.answersB.Click += new System.EventHandler(this.answersB_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(56, 97);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 13);
            this.label18.TabIndex = 27;
            this.label18.Text = "Вариант:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 124);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 13);
            this.label17.TabIndex = 26;
            this.label17.Text = "Подпись участника:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // abPartSign
            // 
            this.abPartSign.EditValue = "";
            this.abPartSign.Location = new System.Drawing.Point(117, 120);
            this.abPartSign.Name = "abPartSign";
            this.abPartSign.Properties.ReadOnly = true;
            this.abPartSign.Size = new System.Drawing.Size(106, 20);
            this.abPartSign.TabIndex = 6;
            // 
            // abVariant
            // 
            this.abVariant.EditValue = "";
            this.abVariant.Location = new System.Drawing.Point(117, 94);
            this.abVariant.Name = "abVariant";
            this.abVariant.Properties.ReadOnly = true;
            this.abVariant.Size = new System.Drawing.Size(423, 20);
            this.abVariant.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(52, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Штрихкод:";
            // 
            // abBarCode
            // 
            this.abBarCode.EditValue = "";
            this.abBarCode.Location = new System.Drawing.Point(117, 68);
            this.abBarCode.Name = "abBarCode";
            this.abBarCode.Properties.ReadOnly = true;
            this.abBarCode.Size = new System.Drawing.Size(423, 20);
            this.abBarCode.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(353, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Номер аудитории:";
            // 
            // abAudNum
            // 
            this.abAudNum.EditValue = "";
            this.abAudNum.Location = new System.Drawing.Point(458, 42);
            this.abAudNum.Name = "abAudNum";
            this.abAudNum.Properties.ReadOnly = true;
            this.abAudNum.Size = new System.Drawing.Size(82, 20);
            this.abAudNum.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(207, 45);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 13);
            this.label14.TabIndex = 19;
            this.label14.Text = "Код ППЭ:";
            // 
            // abStationCode
            // 
            this.abStationCode.EditValue = "";
            this.abStationCode.Location = new System.Drawing.Point(265, 42);
            this.abStationCode.Name = "abStationCode";
            this.abStationCode.Properties.ReadOnly = true;
            this.abStationCode.Size = new System.Drawing.Size(82, 20);
            this.abStationCode.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(63, 45);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(50, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "Код ОО:";
            // 
            // abSchoolCode
            // 
            this.abSchoolCode.EditValue = "";
            this.abSchoolCode.Location = new System.Drawing.Point(117, 42);
            this.abSchoolCode.Name = "abSchoolCode";
            this.abSchoolCode.Properties.ReadOnly = true;
            this.abSchoolCode.Size = new System.Drawing.Size(82, 20);
            this.abSchoolCode.TabIndex = 1;
            // 
            // abExam
            // 
            this.abExam.EditValue = "";
            this.abExam.Location = new System.Drawing.Point(117, 16);
            this.abExam.Name = "abExam";
            this.abExam.Properties.ReadOnly = true;
            this.abExam.Size = new System.Drawing.Size(423, 20);
            this.abExam.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(56, 19);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 13);
            this.label16.TabIndex = 15;
            this.label16.Text = "Экзамен:";
            // 
            // tabPageBlank1Gia
            // 
            this.tabPageBlank1Gia.Controls.Add(this.blankFirstGiaControl);
            this.tabPageBlank1Gia.Name = "tabPageBlank1Gia";
            this.tabPageBlank1Gia.PageVisible = false;
            this.tabPageBlank1Gia.Size = new System.Drawing.Size(891, 272);
            this.tabPageBlank1Gia.Tag = RBD.Client.Forms.Controls.MVP.BlanksCardPages.PageTwoGia;
            this.tabPageBlank1Gia.Text = "Бланк ответов №1";
            // 
            // blankFirstGiaControl
            // 
            this.blankFirstGiaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blankFirstGiaControl.Location = new System.Drawing.Point(0, 0);
            this.blankFirstGiaControl.Name = "blankFirstGiaControl";
            this.blankFirstGiaControl.Size = new System.Drawing.Size(891, 272);
            this.blankFirstGiaControl.TabIndex = 30;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.label26);
            this.xtraTabPage3.Controls.Add(this.label25);
            this.xtraTabPage3.Controls.Add(this.protocolsbytasks);
            this.xtraTabPage3.Controls.Add(this.cBlankEmpty);
            this.xtraTabPage3.Controls.Add(this.cProtocolsCount);
            this.xtraTabPage3.Controls.Add(this.cCount);
            this.xtraTabPage3.Controls.Add(this.label19);
            this.xtraTabPage3.Controls.Add(this.cVariant);
            this.xtraTabPage3.Controls.Add(this.label20);
            this.xtraTabPage3.Controls.Add(this.cBarcode);
            this.xtraTabPage3.Controls.Add(this.label21);
            this.xtraTabPage3.Controls.Add(this.cAudNum);
            this.xtraTabPage3.Controls.Add(this.label22);
            this.xtraTabPage3.Controls.Add(this.cStationCode);
            this.xtraTabPage3.Controls.Add(this.label23);
            this.xtraTabPage3.Controls.Add(this.cSchoolCode);
            this.xtraTabPage3.Controls.Add(this.cExam);
            this.xtraTabPage3.Controls.Add(this.label24);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(891, 272);
            this.xtraTabPage3.Tag = RBD.Client.Forms.Controls.MVP.BlanksCardPages.PageThree;
            this.xtraTabPage3.Text = "Бланк ответов №2";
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
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(52, 69);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(64, 13);
            this.label20.TabIndex = 37;
            this.label20.Text = "Штрихкод:";
            // 
            // cBarcode
            // 
            this.cBarcode.EditValue = "";
            this.cBarcode.Location = new System.Drawing.Point(117, 66);
            this.cBarcode.Name = "cBarcode";
            this.cBarcode.Properties.ReadOnly = true;
            this.cBarcode.Size = new System.Drawing.Size(423, 20);
            this.cBarcode.TabIndex = 4;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(353, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(100, 13);
            this.label21.TabIndex = 35;
            this.label21.Text = "Номер аудитории:";
            // 
            // cAudNum
            // 
            this.cAudNum.EditValue = "";
            this.cAudNum.Location = new System.Drawing.Point(458, 40);
            this.cAudNum.Name = "cAudNum";
            this.cAudNum.Properties.ReadOnly = true;
            this.cAudNum.Size = new System.Drawing.Size(82, 20);
            this.cAudNum.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(207, 43);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(55, 13);
            this.label22.TabIndex = 33;
            this.label22.Text = "Код ППЭ:";
            // 
            // cStationCode
            // 
            this.cStationCode.EditValue = "";
            this.cStationCode.Location = new System.Drawing.Point(265, 40);
            this.cStationCode.Name = "cStationCode";
            this.cStationCode.Properties.ReadOnly = true;
            this.cStationCode.Size = new System.Drawing.Size(82, 20);
            this.cStationCode.TabIndex = 2;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(63, 43);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(50, 13);
            this.label23.TabIndex = 31;
            this.label23.Text = "Код ОО:";
            // 
            // cSchoolCode
            // 
            this.cSchoolCode.EditValue = "";
            this.cSchoolCode.Location = new System.Drawing.Point(117, 40);
            this.cSchoolCode.Name = "cSchoolCode";
            this.cSchoolCode.Properties.ReadOnly = true;
            this.cSchoolCode.Size = new System.Drawing.Size(82, 20);
            this.cSchoolCode.TabIndex = 1;
            // 
            // cExam
            // 
            this.cExam.EditValue = "";
            this.cExam.Location = new System.Drawing.Point(117, 14);
            this.cExam.Name = "cExam";
            this.cExam.Properties.ReadOnly = true;
            this.cExam.Size = new System.Drawing.Size(423, 20);
            this.cExam.TabIndex = 0;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(56, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 13);
            this.label24.TabIndex = 29;
            this.label24.Text = "Экзамен:";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.abVariantOpus);
            this.xtraTabPage5.Controls.Add(this.label39);
            this.xtraTabPage5.Controls.Add(this.abExamOpus);
            this.xtraTabPage5.Controls.Add(this.label45);
            this.xtraTabPage5.Controls.Add(this.label42);
            this.xtraTabPage5.Controls.Add(this.abAudNumOpus);
            this.xtraTabPage5.Controls.Add(this.label43);
            this.xtraTabPage5.Controls.Add(this.abStationCodeOpus);
            this.xtraTabPage5.Controls.Add(this.label44);
            this.xtraTabPage5.Controls.Add(this.abSchoolCodeOpus);
            this.xtraTabPage5.Controls.Add(this.label41);
            this.xtraTabPage5.Controls.Add(this.abBarCodeOpus);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(891, 272);
            this.xtraTabPage5.Text = "Бланки записи";
            // 
            // abVariantOpus
            // 
            this.abVariantOpus.EditValue = "";
            this.abVariantOpus.Location = new System.Drawing.Point(479, 14);
            this.abVariantOpus.Name = "abVariantOpus";
            this.abVariantOpus.Properties.ReadOnly = true;
            this.abVariantOpus.Size = new System.Drawing.Size(74, 20);
            this.abVariantOpus.TabIndex = 54;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(356, 17);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(117, 13);
            this.label39.TabIndex = 53;
            this.label39.Text = "Номер темы (текста):";
            // 
            // abExamOpus
            // 
            this.abExamOpus.EditValue = "";
            this.abExamOpus.Location = new System.Drawing.Point(130, 14);
            this.abExamOpus.Name = "abExamOpus";
            this.abExamOpus.Properties.ReadOnly = true;
            this.abExamOpus.Size = new System.Drawing.Size(220, 20);
            this.abExamOpus.TabIndex = 51;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(53, 17);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(71, 13);
            this.label45.TabIndex = 52;
            this.label45.Text = "Вид работы:";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(380, 43);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(93, 13);
            this.label42.TabIndex = 50;
            this.label42.Text = "Номер кабинета:";
            // 
            // abAudNumOpus
            // 
            this.abAudNumOpus.EditValue = "";
            this.abAudNumOpus.Location = new System.Drawing.Point(479, 40);
            this.abAudNumOpus.Name = "abAudNumOpus";
            this.abAudNumOpus.Properties.ReadOnly = true;
            this.abAudNumOpus.Size = new System.Drawing.Size(74, 20);
            this.abAudNumOpus.TabIndex = 47;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(210, 43);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(83, 13);
            this.label43.TabIndex = 49;
            this.label43.Text = "Код ОО сдачи:";
            // 
            // abStationCodeOpus
            // 
            this.abStationCodeOpus.EditValue = "";
            this.abStationCodeOpus.Location = new System.Drawing.Point(299, 40);
            this.abStationCodeOpus.Name = "abStationCodeOpus";
            this.abStationCodeOpus.Properties.ReadOnly = true;
            this.abStationCodeOpus.Size = new System.Drawing.Size(74, 20);
            this.abStationCodeOpus.TabIndex = 46;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(76, 43);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(50, 13);
            this.label44.TabIndex = 48;
            this.label44.Text = "Код ОО:";
            // 
            // abSchoolCodeOpus
            // 
            this.abSchoolCodeOpus.EditValue = "";
            this.abSchoolCodeOpus.Location = new System.Drawing.Point(130, 40);
            this.abSchoolCodeOpus.Name = "abSchoolCodeOpus";
            this.abSchoolCodeOpus.Properties.ReadOnly = true;
            this.abSchoolCodeOpus.Size = new System.Drawing.Size(74, 20);
            this.abSchoolCodeOpus.TabIndex = 45;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(65, 69);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(64, 13);
            this.label41.TabIndex = 41;
            this.label41.Text = "Штрихкод:";
            // 
            // abBarCodeOpus
            // 
            this.abBarCodeOpus.EditValue = "";
            this.abBarCodeOpus.Location = new System.Drawing.Point(130, 66);
            this.abBarCodeOpus.Name = "abBarCodeOpus";
            this.abBarCodeOpus.Properties.ReadOnly = true;
            this.abBarCodeOpus.Size = new System.Drawing.Size(423, 20);
            this.abBarCodeOpus.TabIndex = 32;
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
            // 
            // ParticipantsBlanksControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(900, 0);
            this.Name = "ParticipantsBlanksControl";
            this.Size = new System.Drawing.Size(900, 507);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appealDetailContainer)).EndInit();
            this.appealDetailContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageBlankRegistaration.ResumeLayout(false);
            this.tabPageBlankRegistaration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rOrgSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFIO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rAudNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rStationCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSchoolCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rExam.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceOvzLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rValuableReasonOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartDeletedOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mark5StringTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPartSignOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSexOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNumOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSeriesOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rFIOOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rBarCodeOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rAudNumOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schoolCodeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rSchoolCodeOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rExamOpus.Properties)).EndInit();
            this.tabPageBlank1.ResumeLayout(false);
            this.tabPageBlank1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abPartSign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abAudNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abStationCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abSchoolCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abExam.Properties)).EndInit();
            this.tabPageBlank1Gia.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cBlankEmpty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cProtocolsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cVariant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBarcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAudNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cStationCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cSchoolCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cExam.Properties)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.abVariantOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abExamOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abAudNumOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abStationCodeOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abSchoolCodeOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abBarCodeOpus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Overrides of RBD.Client.MVP.IView

        /// <summary>
        /// Доступность представления
        /// </summary>
        bool global::RBD.Client.MVP.IView.Enabled
        {
            // Explicit IView member that maps straight onto Control.Enabled, so a presenter
            // holding only the interface can disable the whole view.
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// Occurs when [load].
        /// </summary>
        event EventHandler global::RBD.Client.MVP.IView.Load
        {
            // Forwards IView.Load subscriptions to the UserControl Load event, so a presenter's
            // handler runs when this control first loads.
            add { this.Load += value; }
            remove { this.Load -= value; }
        }

        #endregion
    }
}
