/*
 * A text box with an info icon on its right whose tooltip explains the expected input.
 * RbdTextEditType picks a pair of placeholder text and tooltip text from the constants. Manual,
 * and any value without its own case, takes both from DefaultText and ToolTip, while FioSearch
 * takes only its placeholder from DefaultText. Text, MaxLength and EditValueChanged forward to the
 * inner text box. The pair is applied only when the constructor runs or RbdTextEditType is
 * assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Properties;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class RbdTextEditInfo : UserControl
    {
        #region Свойства по умолчанию

        /// <summary>
        /// Shown through NullValuePrompt as a greyed example while the box is empty; they are never
        /// stored as the value.
        /// </summary>
        private const string EmailDefText = "example1@example.ru; example2@example.ru";
        private const string PhoneDefText = "(код города)123-34-45; (код города)678-89-90";
        private const string UrlDefText = "www.example1.ru; www.example2.ru";
        private const string LocalityDefText = "Москва";
        private const string StreetDefText = "Новая";
        private const string BuildingDefText = "15, корп.7";

        #endregion

        #region Tooltip

        /// <summary>
        /// Used only as the icon's SuperTip text; nothing in this control checks input against
        /// these rules.
        /// </summary>
        private const string EmailInfo =
                "Пример: example@example.ru\r\n" +
                "В названии адреса электронной почты допустимо использовать только латинские буквы, цифры, знак подчеркивания (\"_\"), точку (\".\"), дефис (\"-\"). \r\n" +
                "После символа @ идёт доменное имя, состоящее из любого числа \"слов\", состоящих, в свою очередь, из букв, цифр, дефисов, разделённых точками. В конце адреса всегда присутствует суффикс, который должен содержать от 2 до 6 символов.\r\n" +
                "Несколько адресов электронной почты разделяются символом ';'. Общий размер всех указанных адресов ограничен 80 символами."
            ;

        private const string PhoneInfo = "Примеры: (4344)11212; +7(900)123-45-67;(12-13)1-50-77 доб.19\r\n" +
                    "Корректное значение телефона (факса) определяется маской: «a(b)cd;», где:\r\n" +
                    "a - Префикс/код страны (+7; 8; 007 и т.п.), содержащий цифры, «+» или ничего. Если указывается, то должен включать хотя бы одну цифру. Символ «+» если указывается - должен быть на первом месте и должен быть только один;\r\n" +
                    "b - Код города/региона/оператора, содержащий цифры и знак минус/тире. Должен содержать хотя бы одну цифру. Не должен содержать пробелов;\r\n" +
                    "c - Номер телефона(факса), содержащий цифры и знак минус/тире. Должен содержать хотя бы одну цифру. Не должен содержать пробелов;\r\n" +
                    "d - Часть выделена под добавочные номера (например, доб. 1424). Начинается с символа, отличного от цифры и знака минус/тире. Может ничего не содержать. Не должна содержать знак «#», «;» и ASCII - символы с кодом, меньше 32\r\n" +
                    "Несколько телефонов (факсов) разделяются символом ';'. Общий размер всех указанных телефонов/факсов ограничен 80 символами.";

        private const string UrlInfo =
                "В названии www-сайта допустимо использовать только латинские буквы, цифры, точку (\".\"), дефис (\"-\").\r\n" +
                "В конце всегда присутствует суффикс, который должен содержать от 2 до 6 символов.\r\n" +
                "Несколько www-сайтов разделяются символом ‘;’.";

        private const string LocalityInfo = "Пример: Москва\r\nВ наименовании населенного пункта допустимо использовать только символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), наклонную черту («/»).";

        private const string StreetInfo = "Информация\r\nПример: Новая\r\nВ наименовании населенного пункта допустимо использовать только символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), наклонную черту («/»).";

        private const string BuildingInfo = "Информация\r\nПример: 15, корп.7\r\nВ наименовании населенного пункта допустимо использовать только символы кириллицы, цифры, пробел (« »), точку («.»), запятую («,»), дефис («-»), наклонную черту («/»).";

        private const string FioSearchInfo = "ФИО должны вводиться с большой буквы";

        #endregion

        /// <summary>
        /// The icon whose ToolTip carries the help text set by SetupControl.
        /// </summary>
        private PictureEdit pictureEdit;
        private TextEdit textEdit;
        private ToolTipController toolTipController;
        private IContainer components = null;

        public RbdTextEditInfo()
        {
            InitializeComponent();
            // The type is still Manual here, so the first setup uses DefaultText and ToolTip, both
            // still null.
            UpdateControlState();
            // Hooked after InitializeComponent, so designer initialisation raises no
            // EditValueChanged.
            textEdit.EditValueChanged += textEdit_EditValueChanged;
        }

        public event EventHandler EditValueChanged;

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Re-raised with the wrapper as sender, so handlers see this control rather than the
            // inner TextEdit.
            if(EditValueChanged != null)
                EditValueChanged(this, e);
        }

        public int MaxLength
        {
            get { return textEdit.Properties.MaxLength; }
            set { textEdit.Properties.MaxLength = value; }
        }

        /// <summary>
        /// Manual is the first member and so the default, which is why a new control uses
        /// DefaultText and ToolTip.
        /// </summary>
        public enum TextEditTypes { Manual, Phone, Email, Url, Locality, Street, Building, FioSearch }

        // Изменение состояние контрола в зависимости от типа
        private void UpdateControlState()
        {
            switch (RbdTextEditType)
            {
                case TextEditTypes.Email:
                    SetupControl(EmailDefText, EmailInfo);
                    break;
                case TextEditTypes.Phone:
                    SetupControl(PhoneDefText, PhoneInfo);
                    break;
                case TextEditTypes.Url:
                    SetupControl(UrlDefText, UrlInfo);
                    break;
                case TextEditTypes.Locality:
                    SetupControl(LocalityDefText, LocalityInfo);
                    break;
                case TextEditTypes.Street:
                    SetupControl(StreetDefText, StreetInfo);
                    break;
                case TextEditTypes.Building:
                    SetupControl(BuildingDefText, BuildingInfo);
                    break;
                case TextEditTypes.FioSearch:
                    // FioSearch keeps a caller-supplied placeholder but always shows the fixed
                    // capital-letter hint.
                    SetupControl(DefaultText, FioSearchInfo);
                    break;

                default:
                    SetupControl(DefaultText, ToolTip);
                    break;
            }
        }

        /// <summary>
        /// The placeholder goes on the text box and the help text on the icon; the two are always
        /// set together.
        /// </summary>
        private void SetupControl(string defaultText, string toolTip)
        {
            textEdit.Properties.NullValuePrompt = defaultText;
            pictureEdit.ToolTip = toolTip;
        }

        private TextEditTypes _rbdTextEditType;

        public TextEditTypes RbdTextEditType
        {
            get { return _rbdTextEditType; }
            // Reapplies the pair on every assignment, even when the value is unchanged.
            set
            {
                _rbdTextEditType = value;
                UpdateControlState();
            }
        }

        /// <summary>
        /// Hiding the icon leaves the text box filling the width, since it is docked Fill.
        /// </summary>
        public bool InfoPictureVisible
        {
            get { return pictureEdit.Visible; }
            set { pictureEdit.Visible = value; }
        }

        // настраивается индивидуально
        public string DefaultText { get; set; }
        /// <summary>
        /// Changing DefaultText or ToolTip does not refresh the control; they take effect only on
        /// the next RbdTextEditType assignment, so set them first.
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Declared without override, so it hides UserControl.Text: code that holds this control as
        /// a Control reads the base Text, not the inner box.
        /// </summary>
        public string Text
        {
            get { return textEdit.Text; }
            set { textEdit.Text = value; }
        }

        /// <summary>
        /// components owns the tooltip controller created in InitializeComponent, so disposing it
        /// releases the controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The icon is docked right at 20x20 and the text box fills the rest. AutoPopDelay 90000 ms
        /// keeps long tips up for 90 seconds. Minimum and maximum sizes fix the height at 20.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            pictureEdit = new PictureEdit();
            toolTipController = new ToolTipController(components);
            textEdit = new TextEdit();
            ((ISupportInitialize)(pictureEdit.Properties)).BeginInit();
            ((ISupportInitialize)(textEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // pictureEdit
            // 
            pictureEdit.Dock = DockStyle.Right;
            pictureEdit.EditValue = Properties.Resources.info;
            pictureEdit.Location = new Point(93, 0);
            pictureEdit.Name = "pictureEdit";
            pictureEdit.Properties.AllowFocused = false;
            pictureEdit.Properties.Appearance.BackColor = Color.Transparent;
            pictureEdit.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit.Properties.BorderStyle = BorderStyles.NoBorder;
            pictureEdit.Size = new Size(20, 20);
            pictureEdit.TabIndex = 1;
            pictureEdit.ToolTipController = toolTipController;
            pictureEdit.ToolTipTitle = "Информация";
            // 
            // toolTipController
            // 
            toolTipController.AutoPopDelay = 90000;
            toolTipController.ToolTipType = ToolTipType.SuperTip;
            // 
            // textEdit
            // 
            textEdit.Dock = DockStyle.Fill;
            textEdit.Location = new Point(0, 0);
            textEdit.Name = "textEdit";
            textEdit.Size = new Size(93, 20);
            textEdit.TabIndex = 2;
            // 
            // RbdTextEditInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(textEdit);
            Controls.Add(pictureEdit);
            MaximumSize = new Size(9999, 20);
            MinimumSize = new Size(20, 20);
            Name = "RbdTextEditInfo";
            Size = new Size(113, 20);
            ((ISupportInitialize)(pictureEdit.Properties)).EndInit();
            ((ISupportInitialize)(textEdit.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
