/*
 * A DevExpress text editor that can be switched between plain, phone, e-mail and URL modes. Each
 * mode except plain puts a sample of the expected input into both the empty-field prompt and the
 * tooltip. Setting RbdTextEditType goes through ChangeTextEditType, so the prompt and tooltip
 * follow the stored mode.
 */
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    partial class RbdTextEdit : TextEdit
    {
        public RbdTextEdit()
            : base()
        {
            InitializeComponent();
        }
        
        public void ChangeTextEditType(TextEditTypes type)
        {
            _textEditType = type;
            // Default has no case, so switching back to it keeps whatever prompt and tooltip the
            // previous mode set.
            switch (type)
            {
                case TextEditTypes.Email:
                    DefaultText = "example1@example.ru; example2@example.ru";
                    ToolTip = "example1@example.ru; example2@example.ru";
                    break;
                case TextEditTypes.Phone:
                    DefaultText = "(код города)123-34-45; (код города)678-89-90";
                    ToolTip = "(код города)123-34-45; (код города)678-89-90";
                    break;
                case TextEditTypes.Url:
                    DefaultText = "www.example1.ru; www.example2.ru";
                    ToolTip = "www.example1.ru; www.example2.ru";
                    break;
            }
        }

        public enum TextEditTypes
        {
            Default,
            Phone,
            Email,
            Url
        }
        private TextEditTypes _textEditType;
        public TextEditTypes RbdTextEditType 
        {
            get
            {
                return _textEditType;
            }
            set
            {
                ChangeTextEditType(value);
            }
        }
        /// <summary>
        /// Write-only: the value becomes the prompt the editor shows while it holds no value.
        /// </summary>
        private string DefaultText
        {
            set
            {
                Properties.NullValuePrompt = value;
            }
        }
    }
}
