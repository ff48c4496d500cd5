/*
 * A read-only card for a deleted participant, laid out on three tabs: main data, parameters, and
 * exams. A presenter fills it through write-only properties that copy text or flags into read-only
 * editors, and through Exams, which binds the exam grid. The constructor builds the controls and
 * then picks how GIA subjects are shown. If Modules.ParticipantGiaSubject is set, it uses the
 * checked subject combo. Otherwise it uses the two rus/math check boxes. The card also implements
 * IParticipantAdditional, and the additional-parameters button passes the card itself to a dialog
 * in View mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    ///     Представление-карточка удаленного участника для чтения
    /// </summary>
    public class DeletedParticipantCard : UserControlBase, IDeletedParticipantCard, IParticipantAdditional
    {
        /// <summary>
        /// InitializeComponent must run first, because every control field stays null until it does
        /// and the visibility lines below would then throw.
        /// </summary>
        public DeletedParticipantCard()
        {
            InitializeComponent();
            // The two assignments are complementary, so exactly one way of showing GIA subjects is
            // visible: the checked combo or the rus/math pair.
            giaSubjectsCheckedComboBoxEdit.Visible = Modules.ParticipantGiaSubject;
            rus.Visible = math.Visible = !Modules.ParticipantGiaSubject;
        }

        #region Данные удаленного участника

        /// <summary>
        /// These auto-properties are backed by no control on the card. They only hold values in
        /// memory for readers of IParticipantAdditional, such as the dialog opened from
        /// additionalSimpleButton_Click.
        /// </summary>
        public bool FormationForeignState { get; set; }

        public bool ClosedEducation { get; set; }

        /// <summary>
        /// Backed by the read-only check box, so the value set by the presenter is what the user
        /// sees and what the getter returns.
        /// </summary>
        public bool Disability
        {
            get { return disabilityCheckEdit.Checked; }
            set { disabilityCheckEdit.Checked = value; }
        }

        public bool TwoSubjects { get; set; }

        public bool Refugee { get; set; }

        public bool AssistantRequired
        {
            get { return assistantRequiredCheckEdit.Checked; }
            set { assistantRequiredCheckEdit.Checked = value; }
        }

        /// <summary>
        /// The getter returns null when the combo's data source is not a
        /// List&lt;INameEntity&lt;string&gt;&gt;, for example before anything has been bound.
        /// </summary>
        public List<INameEntity<string>> GiaSubjects
        {
            get { return giaSubjectsCheckedComboBoxEdit.Properties.DataSource as List<INameEntity<string>>; }
            set { giaSubjectsCheckedComboBoxEdit.Bind(value); }
        }

        /// <summary>
        /// Each checked item ID can hold several subject ids joined by '_'. The getter flattens
        /// them, so EditValue "1_2,5" yields [1, 2, 5].
        /// </summary>
        public IEnumerable<int> GiaSubjectsSelected
        {
            get
            {
                // Empty entries are dropped, so an EditValue of "" yields a zero-length array and
                // the empty-list branch.
                var editValues = giaSubjectsCheckedComboBoxEdit.EditValue.ToString()
                                                               .Split(new[] {','},
                                                                      StringSplitOptions.RemoveEmptyEntries);
                return editValues.Length == 0
                           ? new List<int>()
                           : editValues.Aggregate(new List<int>(),
                                                  (array, item) =>
                                                  {
                                                      array.AddRange(item.Split('_').Select(c => c.To<int>()));
                                                      return array;
                                                  });
            }
            set
            {
                // An item is checked when all the subject ids it stands for are given.
                var ids = new HashSet<int>(value ?? new int[0]);
                // If ids is {1, 2, 5} and the items are "1_2", "3" and "5", then "1_2" and "5"
                // pass and "3" does not. A combined item is never checked when only some of its
                // parts are given.
                var items = (GiaSubjects ?? new List<INameEntity<string>>())
                    .Where(x => x.ID.Split('_').All(c => ids.Contains(c.To<int>())))
                    .Select(x => x.ID).ToArray();
                // Joining with ',' writes the same format the getter splits, so reading back after
                // a set returns the ids of the checked items only. From {1, 2, 5, 9} with no item
                // for 9, the result is [1, 2, 5].
                giaSubjectsCheckedComboBoxEdit.EditValue = string.Join(",", items);
            }
        }

        #region IDeletedParticipantCard Members

        /// <summary>
        /// These members are write-only because the card only displays values. Nothing reads back
        /// from the text editors.
        /// </summary>
        public string ParticipantName
        {
            set { nameTextEdit.Text = value; }
        }

        public string Surname
        {
            set { surnameTextEdit.Text = value; }
        }

        public string SecondName
        {
            set { secondNameTextEdit.Text = value; }
        }

        public string DocumentTypeName
        {
            set { documentTypeTextEdit.Text = value; }
        }

        public string DocumentSeries
        {
            set { documentSeriesTextEdit.Text = value; }
        }

        public string DocumentNumber
        {
            set { documentNumberTextEdit.Text = value; }
        }

        public string BirthDay
        {
            set { birthdayTextEdit.Text = value; }
        }

        public string Sex
        {
            set { genderTextEdit.Text = value; }
        }

        public string Citizenship
        {
            set { citizenshipTextEdit.Text = value; }
        }

        public string SnilsNumber
        {
            set { tbSnils.Text = value; }
        }

        public string ParticipantCode
        {
            set { tb_authCode.Text = value; }
        }

        public string Phones
        {
            set { phonesTextEdit.Text = value; }
        }

        public string Comment
        {
            set { memoComment.Text = value; }
        }

        public string RegistrationSchool
        {
            set { registrationSchoolTextEdit.Text = value; }
        }

        public string OutcomingSchool
        {
            set { outcomingSchoolTextEdit.Text = value; }
        }

        public string Class
        {
            set { tb_Klass.Text = value; }
        }

        public string EduForm
        {
            set { eduFormTextEdit.Text = value; }
        }

        public string Category
        {
            set { participantCategoryTextEdit.Text = value; }
        }

        public bool HasValidCheck
        {
            set { hasValidCheckCheckEdit.Checked = value; }
        }

        public bool GiaAllowed
        {
            set { giaAllowedCheckEdit.Checked = value; }
        }

        public bool Rus
        {
            set { rus.Checked = value; }
        }

        public bool Math
        {
            set { math.Checked = value; }
        }

        public string GiaType
        {
            set { giaTypeTextEdit.Text = value; }
        }

        public string LimitPotencial
        {
            set { limitPotincialTextEdit.Text = value; }
        }

        public string RegionName
        {
            set { regionTextEdit.Text = value; }
        }

        /// <summary>
        /// The grid columns bind by FieldName to GiaType, SubjectCode, SubjectName, WaveName and
        /// ExamDate. DeletedParticipantExamEntity must expose those names, or the cells stay empty.
        /// </summary>
        public RbdBinding<DeletedParticipantExamEntity> Exams
        {
            set { gridControlExams.DataSource = value; }
        }

        #endregion //IDeletedParticipantCard Members

        #endregion //Данные удаленного участника
        #region UI control events
        #region DdditionalSimpleButton
        /// <summary>
        /// The dialog receives the card as its IParticipantAdditional source, in View mode.
        /// ShowDialog(this) makes it modal over this control's form.
        /// </summary>
        private void additionalSimpleButton_Click(object sender, EventArgs e)
        {
            // Здесь слабая связность:) Параметры участника должны запихнуться в структуру
            // Но т.к. нет ни одной команды, которая могла бы запихнуть параметры участника
            // в структуру - мы ссылаемся напрямую на карточку и читаем ее параметры.
            // На данный момент это безопасно по 2 причинам:
            // 1) всегда отображается лишь одна карта (значит ее единичность - основное условие)
            // 2) параметры участника нельзя редактировать в читающей карте
            // В случае двух и более карт условия не выполняются
            // UPD: при проверке, что один и тот же модуль просто открыт повторно, эти условия выполняются
            (new ParticipantAdditionalDialog(this, ControlMode.View)).ShowDialog(this);
        }
        #endregion
        #endregion //UI control events

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent never assigns components, so the null check keeps this from
        /// throwing. The child controls are released by base.Dispose through the Controls
        /// collection.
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
        /// Designer layout. Every editor is ReadOnly, each tab page is tagged with an
        /// ExpertsCardPages value, and the GIA subject combo starts hidden until the constructor
        /// decides. Each BeginInit must be paired with the matching EndInit below, so a control
        /// added here needs both calls.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new XtraTabControl();
            this.mainXtraTabPage = new XtraTabPage();
            this.birthdayTextEdit = new TextEdit();
            this.citizenshipTextEdit = new TextEdit();
            this.phonesTextEdit = new TextEdit();
            this.genderTextEdit = new TextEdit();
            this.labelControl10 = new LabelControl();
            this.memoComment = new MemoEdit();
            this.labelControl9 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.documentNumberTextEdit = new TextEdit();
            this.documentSeriesTextEdit = new TextEdit();
            this.documentTypeTextEdit = new TextEdit();
            this.labelControl7 = new LabelControl();
            this.secondNameTextEdit = new TextEdit();
            this.nameTextEdit = new TextEdit();
            this.surnameTextEdit = new TextEdit();
            this.labelPhones = new Label();
            this.tbSnils = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.tb_authCode = new TextEdit();
            this.label15 = new LabelControl();
            this.label10 = new LabelControl();
            this.label2 = new LabelControl();
            this.label8 = new LabelControl();
            this.paramXtraTabPage = new XtraTabPage();
            this.giaSubjectsCheckedComboBoxEdit = new CheckedComboBoxEdit();
            this.giaTypeTextEdit = new TextEdit();
            this.regionTextEdit = new TextEdit();
            this.limitPotincialTextEdit = new TextEdit();
            this.participantCategoryTextEdit = new TextEdit();
            this.eduFormTextEdit = new TextEdit();
            this.additionalSimpleButton = new SimpleButton();
            this.outcomingSchoolTextEdit = new TextEdit();
            this.registrationSchoolTextEdit = new TextEdit();
            this.hasValidCheckCheckEdit = new CheckEdit();
            this.regionLabel = new LabelControl();
            this.opusResultLabel = new Label();
            this.labelControl1 = new LabelControl();
            this.disabilityCheckEdit = new CheckEdit();
            this.label1 = new Label();
            this.giaAllowedCheckEdit = new CheckEdit();
            this.assistantRequiredCheckEdit = new CheckEdit();
            this.math = new CheckEdit();
            this.rus = new CheckEdit();
            this.label4 = new Label();
            this.label3 = new Label();
            this.categorylabel = new Label();
            this.label16 = new Label();
            this.tb_Klass = new TextEdit();
            this.label14 = new Label();
            this.label23 = new Label();
            this.examsXtraTabPage = new XtraTabPage();
            this.gridControlExams = new GridControl();
            this.gridViewExams = new GridView();
            this.giaFormGridColumn = new GridColumn();
            this.subjectCodeColumn = new GridColumn();
            this.SubjectCodeName = new GridColumn();
            this.columnWaves = new GridColumn();
            this.columnNewExamDate = new GridColumn();
            this.repositoryItemPopupContainerEdit1 = new RepositoryItemPopupContainerEdit();
            this.repositoryItemCheckEdit2 = new RepositoryItemCheckEdit();
            this.cbExamDates2 = new RepositoryItemCheckedComboBoxEdit();
            this.gridView1 = new GridView();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.mainXtraTabPage.SuspendLayout();
            ((ISupportInitialize)(this.birthdayTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.citizenshipTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.phonesTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.genderTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoComment.Properties)).BeginInit();
            ((ISupportInitialize)(this.documentNumberTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.documentSeriesTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.documentTypeTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.secondNameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.surnameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbSnils.Properties)).BeginInit();
            ((ISupportInitialize)(this.tb_authCode.Properties)).BeginInit();
            this.paramXtraTabPage.SuspendLayout();
            ((ISupportInitialize)(this.giaSubjectsCheckedComboBoxEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.giaTypeTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.regionTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.limitPotincialTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.participantCategoryTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.eduFormTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.outcomingSchoolTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.registrationSchoolTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.hasValidCheckCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.disabilityCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.giaAllowedCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.assistantRequiredCheckEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.math.Properties)).BeginInit();
            ((ISupportInitialize)(this.rus.Properties)).BeginInit();
            ((ISupportInitialize)(this.tb_Klass.Properties)).BeginInit();
            this.examsXtraTabPage.SuspendLayout();
            ((ISupportInitialize)(this.gridControlExams)).BeginInit();
            ((ISupportInitialize)(this.gridViewExams)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((ISupportInitialize)(this.cbExamDates2)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.mainXtraTabPage;
            this.xtraTabControl1.Size = new Size(791, 273);
            this.xtraTabControl1.TabIndex = 7;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.mainXtraTabPage,
            this.paramXtraTabPage,
            this.examsXtraTabPage});
            // 
            // mainXtraTabPage
            // 
            this.mainXtraTabPage.Controls.Add(this.birthdayTextEdit);
            this.mainXtraTabPage.Controls.Add(this.citizenshipTextEdit);
            this.mainXtraTabPage.Controls.Add(this.phonesTextEdit);
            this.mainXtraTabPage.Controls.Add(this.genderTextEdit);
            this.mainXtraTabPage.Controls.Add(this.labelControl10);
            this.mainXtraTabPage.Controls.Add(this.memoComment);
            this.mainXtraTabPage.Controls.Add(this.labelControl9);
            this.mainXtraTabPage.Controls.Add(this.labelControl8);
            this.mainXtraTabPage.Controls.Add(this.documentNumberTextEdit);
            this.mainXtraTabPage.Controls.Add(this.documentSeriesTextEdit);
            this.mainXtraTabPage.Controls.Add(this.documentTypeTextEdit);
            this.mainXtraTabPage.Controls.Add(this.labelControl7);
            this.mainXtraTabPage.Controls.Add(this.secondNameTextEdit);
            this.mainXtraTabPage.Controls.Add(this.nameTextEdit);
            this.mainXtraTabPage.Controls.Add(this.surnameTextEdit);
            this.mainXtraTabPage.Controls.Add(this.labelPhones);
            this.mainXtraTabPage.Controls.Add(this.tbSnils);
            this.mainXtraTabPage.Controls.Add(this.labelControl5);
            this.mainXtraTabPage.Controls.Add(this.labelControl6);
            this.mainXtraTabPage.Controls.Add(this.tb_authCode);
            this.mainXtraTabPage.Controls.Add(this.label15);
            this.mainXtraTabPage.Controls.Add(this.label10);
            this.mainXtraTabPage.Controls.Add(this.label2);
            this.mainXtraTabPage.Controls.Add(this.label8);
            this.mainXtraTabPage.Name = "mainXtraTabPage";
            this.mainXtraTabPage.Size = new Size(782, 242);
            this.mainXtraTabPage.Tag = ExpertsCardPages.General;
            this.mainXtraTabPage.Text = "Основные";
            // 
            // birthdayTextEdit
            // 
            this.birthdayTextEdit.EditValue = "";
            this.birthdayTextEdit.Location = new Point(124, 91);
            this.birthdayTextEdit.Name = "birthdayTextEdit";
            this.birthdayTextEdit.Properties.MaxLength = 10;
            this.birthdayTextEdit.Properties.NullValuePrompt = "Номер";
            this.birthdayTextEdit.Properties.ReadOnly = true;
            this.birthdayTextEdit.Size = new Size(101, 20);
            this.birthdayTextEdit.TabIndex = 150;
            // 
            // citizenshipTextEdit
            // 
            this.citizenshipTextEdit.EditValue = "";
            this.citizenshipTextEdit.Location = new Point(124, 117);
            this.citizenshipTextEdit.Name = "citizenshipTextEdit";
            this.citizenshipTextEdit.Properties.MaxLength = 10;
            this.citizenshipTextEdit.Properties.NullValuePrompt = "Номер";
            this.citizenshipTextEdit.Properties.ReadOnly = true;
            this.citizenshipTextEdit.Size = new Size(209, 20);
            this.citizenshipTextEdit.TabIndex = 149;
            // 
            // phonesTextEdit
            // 
            this.phonesTextEdit.EditValue = "";
            this.phonesTextEdit.Location = new Point(445, 143);
            this.phonesTextEdit.Name = "phonesTextEdit";
            this.phonesTextEdit.Properties.MaxLength = 10;
            this.phonesTextEdit.Properties.NullValuePrompt = "Номер";
            this.phonesTextEdit.Properties.ReadOnly = true;
            this.phonesTextEdit.Size = new Size(211, 20);
            this.phonesTextEdit.TabIndex = 148;
            // 
            // genderTextEdit
            // 
            this.genderTextEdit.EditValue = "";
            this.genderTextEdit.Location = new Point(447, 91);
            this.genderTextEdit.Name = "genderTextEdit";
            this.genderTextEdit.Properties.MaxLength = 10;
            this.genderTextEdit.Properties.NullValuePrompt = "Номер";
            this.genderTextEdit.Properties.ReadOnly = true;
            this.genderTextEdit.Size = new Size(101, 20);
            this.genderTextEdit.TabIndex = 147;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl10.Appearance.ForeColor = Color.Black;
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Appearance.Options.UseForeColor = true;
            this.labelControl10.Location = new Point(52, 172);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new Size(66, 13);
            this.labelControl10.TabIndex = 146;
            this.labelControl10.Text = "Примечание:";
            // 
            // memoComment
            // 
            this.memoComment.Location = new Point(124, 169);
            this.memoComment.Name = "memoComment";
            this.memoComment.Properties.AppearanceReadOnly.BackColor = Color.White;
            this.memoComment.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.memoComment.Properties.ReadOnly = true;
            this.memoComment.Size = new Size(637, 65);
            this.memoComment.TabIndex = 145;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl9.Appearance.ForeColor = Color.Black;
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Location = new Point(401, 68);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(43, 13);
            this.labelControl9.TabIndex = 144;
            this.labelControl9.Text = "Номер:";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl8.Appearance.ForeColor = Color.Black;
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Appearance.Options.UseForeColor = true;
            this.labelControl8.Location = new Point(78, 68);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(40, 13);
            this.labelControl8.TabIndex = 143;
            this.labelControl8.Text = "Серия:";
            // 
            // documentNumberTextEdit
            // 
            this.documentNumberTextEdit.EditValue = "";
            this.documentNumberTextEdit.Location = new Point(447, 65);
            this.documentNumberTextEdit.Name = "documentNumberTextEdit";
            this.documentNumberTextEdit.Properties.MaxLength = 10;
            this.documentNumberTextEdit.Properties.NullValuePrompt = "Номер";
            this.documentNumberTextEdit.Properties.ReadOnly = true;
            this.documentNumberTextEdit.Size = new Size(209, 20);
            this.documentNumberTextEdit.TabIndex = 142;
            // 
            // documentSeriesTextEdit
            // 
            this.documentSeriesTextEdit.EditValue = "";
            this.documentSeriesTextEdit.Location = new Point(124, 65);
            this.documentSeriesTextEdit.Name = "documentSeriesTextEdit";
            this.documentSeriesTextEdit.Properties.MaxLength = 10;
            this.documentSeriesTextEdit.Properties.NullValuePrompt = "Номер";
            this.documentSeriesTextEdit.Properties.ReadOnly = true;
            this.documentSeriesTextEdit.Size = new Size(209, 20);
            this.documentSeriesTextEdit.TabIndex = 141;
            // 
            // documentTypeTextEdit
            // 
            this.documentTypeTextEdit.EditValue = "";
            this.documentTypeTextEdit.Location = new Point(124, 39);
            this.documentTypeTextEdit.Name = "documentTypeTextEdit";
            this.documentTypeTextEdit.Properties.MaxLength = 10;
            this.documentTypeTextEdit.Properties.NullValuePrompt = "Номер";
            this.documentTypeTextEdit.Properties.ReadOnly = true;
            this.documentTypeTextEdit.Size = new Size(637, 20);
            this.documentTypeTextEdit.TabIndex = 140;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl7.Appearance.ForeColor = Color.Black;
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Location = new Point(84, 16);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(34, 13);
            this.labelControl7.TabIndex = 139;
            this.labelControl7.Text = "ФИО:";
            // 
            // secondNameTextEdit
            // 
            this.secondNameTextEdit.EditValue = "";
            this.secondNameTextEdit.Location = new Point(554, 13);
            this.secondNameTextEdit.Name = "secondNameTextEdit";
            this.secondNameTextEdit.Properties.MaxLength = 10;
            this.secondNameTextEdit.Properties.NullValuePrompt = "Номер";
            this.secondNameTextEdit.Properties.ReadOnly = true;
            this.secondNameTextEdit.Size = new Size(207, 20);
            this.secondNameTextEdit.TabIndex = 138;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.EditValue = "";
            this.nameTextEdit.Location = new Point(339, 13);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.MaxLength = 10;
            this.nameTextEdit.Properties.NullValuePrompt = "Номер";
            this.nameTextEdit.Properties.ReadOnly = true;
            this.nameTextEdit.Size = new Size(209, 20);
            this.nameTextEdit.TabIndex = 137;
            // 
            // surnameTextEdit
            // 
            this.surnameTextEdit.EditValue = "";
            this.surnameTextEdit.Location = new Point(124, 13);
            this.surnameTextEdit.Name = "surnameTextEdit";
            this.surnameTextEdit.Properties.MaxLength = 10;
            this.surnameTextEdit.Properties.NullValuePrompt = "Номер";
            this.surnameTextEdit.Properties.ReadOnly = true;
            this.surnameTextEdit.Size = new Size(209, 20);
            this.surnameTextEdit.TabIndex = 136;
            // 
            // labelPhones
            // 
            this.labelPhones.AutoSize = true;
            this.labelPhones.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelPhones.Location = new Point(370, 147);
            this.labelPhones.Name = "labelPhones";
            this.labelPhones.Size = new Size(69, 13);
            this.labelPhones.TabIndex = 131;
            this.labelPhones.Text = "Телефон(ы):";
            // 
            // tbSnils
            // 
            this.tbSnils.EditValue = "";
            this.tbSnils.Location = new Point(447, 117);
            this.tbSnils.Name = "tbSnils";
            this.tbSnils.Properties.NullValuePrompt = "Номер";
            this.tbSnils.Properties.ReadOnly = true;
            this.tbSnils.Size = new Size(101, 20);
            this.tbSnils.TabIndex = 119;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl5.Appearance.ForeColor = Color.Black;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new Point(400, 121);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(41, 13);
            this.labelControl5.TabIndex = 128;
            this.labelControl5.Text = "СНИЛС:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.labelControl6.Appearance.ForeColor = Color.Black;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Location = new Point(29, 146);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(89, 13);
            this.labelControl6.TabIndex = 127;
            this.labelControl6.Text = "Код регистрации:";
            // 
            // tb_authCode
            // 
            this.tb_authCode.EditValue = "";
            this.tb_authCode.Location = new Point(124, 143);
            this.tb_authCode.Name = "tb_authCode";
            this.tb_authCode.Properties.AppearanceDisabled.ForeColor = Color.Black;
            this.tb_authCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_authCode.Properties.ReadOnly = true;
            this.tb_authCode.Size = new Size(135, 20);
            this.tb_authCode.TabIndex = 121;
            // 
            // label15
            // 
            this.label15.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label15.Appearance.ForeColor = Color.Black;
            this.label15.Appearance.Options.UseFont = true;
            this.label15.Appearance.Options.UseForeColor = true;
            this.label15.Location = new Point(55, 42);
            this.label15.Name = "label15";
            this.label15.Size = new Size(63, 13);
            this.label15.TabIndex = 122;
            this.label15.Text = "Документ:";
            // 
            // label10
            // 
            this.label10.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label10.Appearance.ForeColor = Color.Black;
            this.label10.Appearance.Options.UseFont = true;
            this.label10.Appearance.Options.UseForeColor = true;
            this.label10.Location = new Point(29, 121);
            this.label10.Name = "label10";
            this.label10.Size = new Size(82, 13);
            this.label10.TabIndex = 125;
            this.label10.Text = "Гражданство:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label2.Appearance.ForeColor = Color.Black;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new Point(414, 94);
            this.label2.Name = "label2";
            this.label2.Size = new Size(27, 13);
            this.label2.TabIndex = 123;
            this.label2.Text = "Пол:";
            // 
            // label8
            // 
            this.label8.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label8.Appearance.ForeColor = Color.Black;
            this.label8.Appearance.Options.UseFont = true;
            this.label8.Appearance.Options.UseForeColor = true;
            this.label8.Location = new Point(48, 88);
            this.label8.Name = "label8";
            this.label8.Size = new Size(62, 26);
            this.label8.TabIndex = 124;
            this.label8.Text = "Дата \r\nрождения:";
            // 
            // paramXtraTabPage
            // 
            this.paramXtraTabPage.Controls.Add(this.giaSubjectsCheckedComboBoxEdit);
            this.paramXtraTabPage.Controls.Add(this.giaTypeTextEdit);
            this.paramXtraTabPage.Controls.Add(this.regionTextEdit);
            this.paramXtraTabPage.Controls.Add(this.limitPotincialTextEdit);
            this.paramXtraTabPage.Controls.Add(this.participantCategoryTextEdit);
            this.paramXtraTabPage.Controls.Add(this.eduFormTextEdit);
            this.paramXtraTabPage.Controls.Add(this.additionalSimpleButton);
            this.paramXtraTabPage.Controls.Add(this.outcomingSchoolTextEdit);
            this.paramXtraTabPage.Controls.Add(this.registrationSchoolTextEdit);
            this.paramXtraTabPage.Controls.Add(this.hasValidCheckCheckEdit);
            this.paramXtraTabPage.Controls.Add(this.regionLabel);
            this.paramXtraTabPage.Controls.Add(this.opusResultLabel);
            this.paramXtraTabPage.Controls.Add(this.labelControl1);
            this.paramXtraTabPage.Controls.Add(this.disabilityCheckEdit);
            this.paramXtraTabPage.Controls.Add(this.label1);
            this.paramXtraTabPage.Controls.Add(this.giaAllowedCheckEdit);
            this.paramXtraTabPage.Controls.Add(this.assistantRequiredCheckEdit);
            this.paramXtraTabPage.Controls.Add(this.math);
            this.paramXtraTabPage.Controls.Add(this.rus);
            this.paramXtraTabPage.Controls.Add(this.label4);
            this.paramXtraTabPage.Controls.Add(this.label3);
            this.paramXtraTabPage.Controls.Add(this.categorylabel);
            this.paramXtraTabPage.Controls.Add(this.label16);
            this.paramXtraTabPage.Controls.Add(this.tb_Klass);
            this.paramXtraTabPage.Controls.Add(this.label14);
            this.paramXtraTabPage.Controls.Add(this.label23);
            this.paramXtraTabPage.Name = "paramXtraTabPage";
            this.paramXtraTabPage.Size = new Size(782, 242);
            this.paramXtraTabPage.Tag = ExpertsCardPages.Params;
            this.paramXtraTabPage.Text = "Параметры";
            // 
            // giaSubjectsCheckedComboBoxEdit
            // 
            this.giaSubjectsCheckedComboBoxEdit.EditValue = "";
            this.giaSubjectsCheckedComboBoxEdit.Location = new Point(487, 126);
            this.giaSubjectsCheckedComboBoxEdit.Name = "giaSubjectsCheckedComboBoxEdit";
            this.giaSubjectsCheckedComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.giaSubjectsCheckedComboBoxEdit.Properties.PopupFormMinSize = new Size(0, 120);
            this.giaSubjectsCheckedComboBoxEdit.Properties.ReadOnly = true;
            this.giaSubjectsCheckedComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            this.giaSubjectsCheckedComboBoxEdit.Properties.SelectAllItemVisible = false;
            this.giaSubjectsCheckedComboBoxEdit.Properties.ShowAllItemVisible = false;
            this.giaSubjectsCheckedComboBoxEdit.Properties.ShowButtons = false;
            this.giaSubjectsCheckedComboBoxEdit.Size = new Size(210, 20);
            this.giaSubjectsCheckedComboBoxEdit.TabIndex = 153;
            this.giaSubjectsCheckedComboBoxEdit.Visible = false;
            // 
            // giaTypeTextEdit
            // 
            this.giaTypeTextEdit.Location = new Point(124, 160);
            this.giaTypeTextEdit.Name = "giaTypeTextEdit";
            this.giaTypeTextEdit.Properties.MaxLength = 50;
            this.giaTypeTextEdit.Properties.ReadOnly = true;
            this.giaTypeTextEdit.Size = new Size(210, 20);
            this.giaTypeTextEdit.TabIndex = 152;
            // 
            // regionTextEdit
            // 
            this.regionTextEdit.Location = new Point(487, 184);
            this.regionTextEdit.Name = "regionTextEdit";
            this.regionTextEdit.Properties.MaxLength = 50;
            this.regionTextEdit.Properties.ReadOnly = true;
            this.regionTextEdit.Size = new Size(210, 20);
            this.regionTextEdit.TabIndex = 151;
            // 
            // limitPotincialTextEdit
            // 
            this.limitPotincialTextEdit.Location = new Point(487, 159);
            this.limitPotincialTextEdit.Name = "limitPotincialTextEdit";
            this.limitPotincialTextEdit.Properties.MaxLength = 50;
            this.limitPotincialTextEdit.Properties.ReadOnly = true;
            this.limitPotincialTextEdit.Size = new Size(210, 20);
            this.limitPotincialTextEdit.TabIndex = 150;
            // 
            // participantCategoryTextEdit
            // 
            this.participantCategoryTextEdit.EditValue = "";
            this.participantCategoryTextEdit.Location = new Point(124, 92);
            this.participantCategoryTextEdit.Name = "participantCategoryTextEdit";
            this.participantCategoryTextEdit.Properties.MaxLength = 10;
            this.participantCategoryTextEdit.Properties.NullValuePrompt = "Номер";
            this.participantCategoryTextEdit.Properties.ReadOnly = true;
            this.participantCategoryTextEdit.Size = new Size(637, 20);
            this.participantCategoryTextEdit.TabIndex = 149;
            // 
            // eduFormTextEdit
            // 
            this.eduFormTextEdit.Location = new Point(551, 66);
            this.eduFormTextEdit.Name = "eduFormTextEdit";
            this.eduFormTextEdit.Properties.MaxLength = 50;
            this.eduFormTextEdit.Properties.ReadOnly = true;
            this.eduFormTextEdit.Size = new Size(210, 20);
            this.eduFormTextEdit.TabIndex = 148;
            // 
            // additionalSimpleButton
            // 
            this.additionalSimpleButton.Location = new Point(497, 211);
            this.additionalSimpleButton.Name = "additionalSimpleButton";
            this.additionalSimpleButton.Size = new Size(179, 23);
            this.additionalSimpleButton.TabIndex = 147;
            this.additionalSimpleButton.Text = "Дополнительные параметры";
            this.additionalSimpleButton.Click += new EventHandler(this.additionalSimpleButton_Click);
            // 
            // outcomingSchoolTextEdit
            // 
            this.outcomingSchoolTextEdit.EditValue = "";
            this.outcomingSchoolTextEdit.Location = new Point(124, 39);
            this.outcomingSchoolTextEdit.Name = "outcomingSchoolTextEdit";
            this.outcomingSchoolTextEdit.Properties.MaxLength = 10;
            this.outcomingSchoolTextEdit.Properties.NullValuePrompt = "Номер";
            this.outcomingSchoolTextEdit.Properties.ReadOnly = true;
            this.outcomingSchoolTextEdit.Size = new Size(637, 20);
            this.outcomingSchoolTextEdit.TabIndex = 142;
            // 
            // registrationSchoolTextEdit
            // 
            this.registrationSchoolTextEdit.EditValue = "";
            this.registrationSchoolTextEdit.Location = new Point(124, 13);
            this.registrationSchoolTextEdit.Name = "registrationSchoolTextEdit";
            this.registrationSchoolTextEdit.Properties.MaxLength = 10;
            this.registrationSchoolTextEdit.Properties.NullValuePrompt = "Номер";
            this.registrationSchoolTextEdit.Properties.ReadOnly = true;
            this.registrationSchoolTextEdit.Size = new Size(637, 20);
            this.registrationSchoolTextEdit.TabIndex = 141;
            // 
            // hasValidCheckCheckEdit
            // 
            this.hasValidCheckCheckEdit.Location = new Point(122, 117);
            this.hasValidCheckCheckEdit.Name = "hasValidCheckCheckEdit";
            this.hasValidCheckCheckEdit.Properties.AutoWidth = true;
            this.hasValidCheckCheckEdit.Properties.Caption = "Есть действующий зачёт";
            this.hasValidCheckCheckEdit.Properties.ReadOnly = true;
            this.hasValidCheckCheckEdit.Size = new Size(153, 19);
            this.hasValidCheckCheckEdit.TabIndex = 122;
            // 
            // regionLabel
            // 
            this.regionLabel.Appearance.ForeColor = Color.Black;
            this.regionLabel.Appearance.Options.UseForeColor = true;
            this.regionLabel.Location = new Point(388, 181);
            this.regionLabel.Name = "regionLabel";
            this.regionLabel.Size = new Size(93, 26);
            this.regionLabel.TabIndex = 99;
            this.regionLabel.Text = "Регион, в котором \r\nзакончил ОО:";
            // 
            // opusResultLabel
            // 
            this.opusResultLabel.AutoSize = true;
            this.opusResultLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.opusResultLabel.ForeColor = Color.Green;
            this.opusResultLabel.Location = new Point(9, 120);
            this.opusResultLabel.Name = "opusResultLabel";
            this.opusResultLabel.Size = new Size(113, 13);
            this.opusResultLabel.TabIndex = 120;
            this.opusResultLabel.Text = "Зачёт: 2016.12.07";
            this.opusResultLabel.TextAlign = ContentAlignment.MiddleRight;
            this.opusResultLabel.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = Color.Black;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new Point(40, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(78, 13);
            this.labelControl1.TabIndex = 118;
            this.labelControl1.Text = "Выпускная ОО:";
            // 
            // disabilityCheckEdit
            // 
            this.disabilityCheckEdit.Location = new Point(122, 185);
            this.disabilityCheckEdit.Name = "disabilityCheckEdit";
            this.disabilityCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.disabilityCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.disabilityCheckEdit.Properties.Caption = "Участник с ОВЗ";
            this.disabilityCheckEdit.Properties.ReadOnly = true;
            this.disabilityCheckEdit.Size = new Size(135, 19);
            this.disabilityCheckEdit.TabIndex = 117;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new Point(37, 161);
            this.label1.Name = "label1";
            this.label1.Size = new Size(81, 13);
            this.label1.TabIndex = 116;
            this.label1.Text = "Форма ГИА:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // giaAllowedCheckEdit
            // 
            this.giaAllowedCheckEdit.Location = new Point(122, 135);
            this.giaAllowedCheckEdit.Name = "giaAllowedCheckEdit";
            this.giaAllowedCheckEdit.Properties.Caption = "Допуск к ГИА-9";
            this.giaAllowedCheckEdit.Properties.ReadOnly = true;
            this.giaAllowedCheckEdit.Size = new Size(106, 19);
            this.giaAllowedCheckEdit.TabIndex = 105;
            // 
            // assistantRequiredCheckEdit
            // 
            this.assistantRequiredCheckEdit.Location = new Point(122, 209);
            this.assistantRequiredCheckEdit.Name = "assistantRequiredCheckEdit";
            this.assistantRequiredCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.assistantRequiredCheckEdit.Properties.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            this.assistantRequiredCheckEdit.Properties.Caption = "Необходим ассистент";
            this.assistantRequiredCheckEdit.Properties.ReadOnly = true;
            this.assistantRequiredCheckEdit.Size = new Size(135, 19);
            this.assistantRequiredCheckEdit.TabIndex = 125;
            // 
            // math
            // 
            this.math.Location = new Point(485, 135);
            this.math.Name = "math";
            this.math.Properties.Caption = "по математике";
            this.math.Properties.ReadOnly = true;
            this.math.Size = new Size(119, 19);
            this.math.TabIndex = 107;
            // 
            // rus
            // 
            this.rus.Location = new Point(485, 117);
            this.rus.Name = "rus";
            this.rus.Properties.Caption = "по русскому";
            this.rus.Properties.ReadOnly = true;
            this.rus.Size = new Size(119, 19);
            this.rus.TabIndex = 106;
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new Point(333, 122);
            this.label4.Name = "label4";
            this.label4.Size = new Size(151, 26);
            this.label4.TabIndex = 115;
            this.label4.Text = "Есть действующие \r\nрезультаты по ГИА:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new Point(434, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(111, 13);
            this.label3.TabIndex = 114;
            this.label3.Text = "Форма обучения:";
            // 
            // categorylabel
            // 
            this.categorylabel.AutoSize = true;
            this.categorylabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.categorylabel.Location = new Point(45, 95);
            this.categorylabel.Name = "categorylabel";
            this.categorylabel.Size = new Size(73, 13);
            this.categorylabel.TabIndex = 113;
            this.categorylabel.Text = "Категория:";
            this.categorylabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label16.Location = new Point(361, 161);
            this.label16.Name = "label16";
            this.label16.Size = new Size(122, 13);
            this.label16.TabIndex = 112;
            this.label16.Text = "Принцип рассадки:";
            // 
            // tb_Klass
            // 
            this.tb_Klass.Location = new Point(124, 65);
            this.tb_Klass.Name = "tb_Klass";
            this.tb_Klass.Properties.MaxLength = 50;
            this.tb_Klass.Properties.ReadOnly = true;
            this.tb_Klass.Size = new Size(119, 20);
            this.tb_Klass.TabIndex = 102;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new Point(75, 69);
            this.label14.Name = "label14";
            this.label14.Size = new Size(47, 13);
            this.label14.TabIndex = 111;
            this.label14.Text = "Класс:";
            this.label14.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label23.Location = new Point(8, 15);
            this.label23.Name = "label23";
            this.label23.Size = new Size(113, 26);
            this.label23.TabIndex = 110;
            this.label23.Text = "Образовательная\r\nорганизация:";
            this.label23.TextAlign = ContentAlignment.TopRight;
            // 
            // examsXtraTabPage
            // 
            this.examsXtraTabPage.Controls.Add(this.gridControlExams);
            this.examsXtraTabPage.Name = "examsXtraTabPage";
            this.examsXtraTabPage.Size = new Size(782, 242);
            this.examsXtraTabPage.Tag = ExpertsCardPages.Subjects;
            this.examsXtraTabPage.Text = "Экзамены";
            // 
            // gridControlExams
            // 
            this.gridControlExams.Dock = DockStyle.Fill;
            this.gridControlExams.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlExams.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlExams.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlExams.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlExams.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlExams.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlExams.Location = new Point(0, 0);
            this.gridControlExams.MainView = this.gridViewExams;
            this.gridControlExams.Name = "gridControlExams";
            this.gridControlExams.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.cbExamDates2,
            this.repositoryItemPopupContainerEdit1});
            this.gridControlExams.Size = new Size(782, 242);
            this.gridControlExams.TabIndex = 3;
            this.gridControlExams.UseEmbeddedNavigator = true;
            this.gridControlExams.ViewCollection.AddRange(new BaseView[] {
            this.gridViewExams,
            this.gridView1});
            // 
            // gridViewExams
            // 
            this.gridViewExams.Appearance.EvenRow.BackColor = Color.Gainsboro;
            this.gridViewExams.Appearance.EvenRow.BackColor2 = Color.White;
            this.gridViewExams.Appearance.EvenRow.BorderColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewExams.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewExams.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewExams.Appearance.OddRow.BackColor = Color.WhiteSmoke;
            this.gridViewExams.Appearance.OddRow.BackColor2 = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewExams.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewExams.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewExams.Appearance.OddRow.Options.UseImage = true;
            this.gridViewExams.Appearance.Row.Options.UseBackColor = true;
            this.gridViewExams.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewExams.Appearance.Row.Options.UseImage = true;
            this.gridViewExams.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewExams.Appearance.RowSeparator.BackColor = Color.Gray;
            this.gridViewExams.Appearance.RowSeparator.BackColor2 = Color.Gray;
            this.gridViewExams.Appearance.RowSeparator.BorderColor = Color.Black;
            this.gridViewExams.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewExams.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewExams.Columns.AddRange(new GridColumn[] {
            this.giaFormGridColumn,
            this.subjectCodeColumn,
            this.SubjectCodeName,
            this.columnWaves,
            this.columnNewExamDate});
            this.gridViewExams.CustomizationFormBounds = new Rectangle(1064, 527, 216, 178);
            this.gridViewExams.DetailHeight = 390;
            this.gridViewExams.GridControl = this.gridControlExams;
            this.gridViewExams.Name = "gridViewExams";
            this.gridViewExams.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridViewExams.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridViewExams.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            this.gridViewExams.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewExams.OptionsCustomization.AllowFilter = false;
            this.gridViewExams.OptionsCustomization.AllowSort = false;
            this.gridViewExams.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewExams.OptionsFilter.AllowFilterEditor = false;
            this.gridViewExams.OptionsMenu.EnableColumnMenu = false;
            this.gridViewExams.OptionsMenu.EnableFooterMenu = false;
            this.gridViewExams.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewExams.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewExams.OptionsView.AnimationType = GridAnimationType.AnimateFocusedItem;
            this.gridViewExams.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewExams.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewExams.OptionsView.ShowDetailButtons = false;
            this.gridViewExams.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewExams.OptionsView.ShowGroupPanel = false;
            this.gridViewExams.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedCell;
            // 
            // giaFormGridColumn
            // 
            this.giaFormGridColumn.Caption = "Форма ГИА";
            this.giaFormGridColumn.FieldName = "GiaType";
            this.giaFormGridColumn.Name = "giaFormGridColumn";
            this.giaFormGridColumn.Visible = true;
            this.giaFormGridColumn.VisibleIndex = 0;
            // 
            // subjectCodeColumn
            // 
            this.subjectCodeColumn.Caption = "Код предмета";
            this.subjectCodeColumn.FieldName = "SubjectCode";
            this.subjectCodeColumn.Name = "subjectCodeColumn";
            this.subjectCodeColumn.OptionsColumn.AllowEdit = false;
            this.subjectCodeColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.subjectCodeColumn.SortMode = ColumnSortMode.Value;
            this.subjectCodeColumn.UnboundType = UnboundColumnType.Integer;
            this.subjectCodeColumn.Visible = true;
            this.subjectCodeColumn.VisibleIndex = 1;
            this.subjectCodeColumn.Width = 84;
            // 
            // SubjectCodeName
            // 
            this.SubjectCodeName.Caption = "Предмет";
            this.SubjectCodeName.FieldName = "SubjectName";
            this.SubjectCodeName.Name = "SubjectCodeName";
            this.SubjectCodeName.OptionsColumn.AllowEdit = false;
            this.SubjectCodeName.SortMode = ColumnSortMode.DisplayText;
            this.SubjectCodeName.Visible = true;
            this.SubjectCodeName.VisibleIndex = 2;
            this.SubjectCodeName.Width = 200;
            // 
            // columnWaves
            // 
            this.columnWaves.Caption = "Этап";
            this.columnWaves.FieldName = "WaveName";
            this.columnWaves.Name = "columnWaves";
            this.columnWaves.OptionsColumn.AllowEdit = false;
            this.columnWaves.OptionsColumn.AllowFocus = false;
            this.columnWaves.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.columnWaves.OptionsColumn.ReadOnly = true;
            this.columnWaves.Visible = true;
            this.columnWaves.VisibleIndex = 3;
            this.columnWaves.Width = 78;
            // 
            // columnNewExamDate
            // 
            this.columnNewExamDate.Caption = "Дата экзамена";
            this.columnNewExamDate.ColumnEdit = this.repositoryItemPopupContainerEdit1;
            this.columnNewExamDate.FieldName = "ExamDate";
            this.columnNewExamDate.Name = "columnNewExamDate";
            this.columnNewExamDate.OptionsColumn.AllowEdit = false;
            this.columnNewExamDate.Visible = true;
            this.columnNewExamDate.VisibleIndex = 4;
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // cbExamDates2
            // 
            this.cbExamDates2.AllowNullInput = DefaultBoolean.False;
            this.cbExamDates2.AutoHeight = false;
            this.cbExamDates2.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cbExamDates2.DisplayMember = "WaveExamDateString";
            this.cbExamDates2.Name = "cbExamDates2";
            this.cbExamDates2.SelectAllItemVisible = false;
            this.cbExamDates2.ShowAllItemVisible = false;
            this.cbExamDates2.ShowButtons = false;
            this.cbExamDates2.ValueMember = "ExamId";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControlExams;
            this.gridView1.Name = "gridView1";
            // 
            // DeletedParticipantCard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "DeletedParticipantCard";
            this.Size = new Size(791, 273);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.mainXtraTabPage.ResumeLayout(false);
            this.mainXtraTabPage.PerformLayout();
            ((ISupportInitialize)(this.birthdayTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.citizenshipTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.phonesTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.genderTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.memoComment.Properties)).EndInit();
            ((ISupportInitialize)(this.documentNumberTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.documentSeriesTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.documentTypeTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.secondNameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.surnameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.tbSnils.Properties)).EndInit();
            ((ISupportInitialize)(this.tb_authCode.Properties)).EndInit();
            this.paramXtraTabPage.ResumeLayout(false);
            this.paramXtraTabPage.PerformLayout();
            ((ISupportInitialize)(this.giaSubjectsCheckedComboBoxEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.giaTypeTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.regionTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.limitPotincialTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.participantCategoryTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.eduFormTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.outcomingSchoolTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.registrationSchoolTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.hasValidCheckCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.disabilityCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.giaAllowedCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.assistantRequiredCheckEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.math.Properties)).EndInit();
            ((ISupportInitialize)(this.rus.Properties)).EndInit();
            ((ISupportInitialize)(this.tb_Klass.Properties)).EndInit();
            this.examsXtraTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlExams)).EndInit();
            ((ISupportInitialize)(this.gridViewExams)).EndInit();
            ((ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((ISupportInitialize)(this.cbExamDates2)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Every field from here down is created and wired only in InitializeComponent.
        /// </summary>
        private XtraTabControl xtraTabControl1;
        private XtraTabPage mainXtraTabPage;
        private TextEdit birthdayTextEdit;
        private TextEdit citizenshipTextEdit;
        private TextEdit phonesTextEdit;
        private TextEdit genderTextEdit;
        private LabelControl labelControl10;
        private MemoEdit memoComment;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private TextEdit documentNumberTextEdit;
        private TextEdit documentSeriesTextEdit;
        private TextEdit documentTypeTextEdit;
        private LabelControl labelControl7;
        private TextEdit secondNameTextEdit;
        private TextEdit nameTextEdit;
        private TextEdit surnameTextEdit;
        private Label labelPhones;
        private TextEdit tbSnils;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private TextEdit tb_authCode;
        private LabelControl label15;
        private LabelControl label10;
        private LabelControl label2;
        private LabelControl label8;
        private XtraTabPage paramXtraTabPage;
        private TextEdit giaTypeTextEdit;
        private TextEdit regionTextEdit;
        private TextEdit limitPotincialTextEdit;
        private TextEdit participantCategoryTextEdit;
        private TextEdit eduFormTextEdit;
        private SimpleButton additionalSimpleButton;
        private TextEdit outcomingSchoolTextEdit;
        private TextEdit registrationSchoolTextEdit;
        private CheckEdit hasValidCheckCheckEdit;
        private LabelControl regionLabel;
        private Label opusResultLabel;
        private LabelControl labelControl1;
        private CheckEdit disabilityCheckEdit;
        private Label label1;
        private CheckEdit giaAllowedCheckEdit;
        private CheckEdit assistantRequiredCheckEdit;
        /// <summary>
        /// The math and rus check boxes are shown only when Modules.ParticipantGiaSubject is false,
        /// and are set through the Math and Rus properties.
        /// </summary>
        private CheckEdit math;
        private CheckEdit rus;
        private Label label4;
        private Label label3;
        private Label categorylabel;
        private Label label16;
        private TextEdit tb_Klass;
        private Label label14;
        private Label label23;
        private XtraTabPage examsXtraTabPage;
        /// <summary>
        /// DataSource is set through Exams, and gridViewExams is the view actually shown, as
        /// MainView.
        /// </summary>
        private GridControl gridControlExams;
        private GridView gridViewExams;
        private GridColumn giaFormGridColumn;
        private GridColumn subjectCodeColumn;
        private GridColumn SubjectCodeName;
        private GridColumn columnWaves;
        private GridColumn columnNewExamDate;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemCheckedComboBoxEdit cbExamDates2;
        private GridView gridView1;
        /// <summary>
        /// This combo is the store behind both GiaSubjects and GiaSubjectsSelected. Its EditValue
        /// holds the comma-separated IDs of the checked items.
        /// </summary>
        private CheckedComboBoxEdit giaSubjectsCheckedComboBoxEdit;
        /// <summary>
        /// Stays null for the life of the control, because InitializeComponent creates no
        /// container.
        /// </summary>
        private IContainer components = null;
    }
}
