/*
 * A text editor for a document series that turns em and en dashes in non-blank text into plain
 * hyphens when focus leaves it. The check runs on a thread-pool thread, and the replacement is
 * posted back to the control's thread with BeginInvoke. MySerializer, attached through
 * DesignerSerializer, produces the designer code for this control from the base serializer's
 * output with a fixed comment statement placed first.
 */
using System;
using System.Threading;
using DevExpress.XtraEditors;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.ComponentModel.Design;


namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Текстовое поле для серии документа
    /// </summary>
    [DesignerSerializer(typeof(MySerializer), typeof (CodeDomSerializer))]
    public partial class TextEditDocumentSeries : TextEdit
    {
        public TextEditDocumentSeries()
        {
            InitializeComponent();
            Leave += new EventHandler(UserControl1_Leave);
        }

        void UserControl1_Leave(object sender, EventArgs e)
        {
           ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                TextEdit editor =  sender as TextEdit;
                if (editor != null)
                {

                    if (editor.Text.Trim().Length > 0)
                    {
                        EventHandler d = delegate
                        {
                            editor.Text = editor.Text.Replace("—", "-").Replace("–", "-");
                        };
                        BeginInvoke(d);
                    }

                }
            }
            );
        }
    }

     class MySerializer : CodeDomSerializer
    {

        public override object Serialize(
            IDesignerSerializationManager manager,
            object value)
        {
            // Uses the serializer registered for TextBox's base class rather than one for this
            // type.
            CodeDomSerializer baseSerializer =
                (CodeDomSerializer)manager.GetSerializer(
                typeof(System.Windows.Forms.TextBox).BaseType,
                typeof(CodeDomSerializer));
            object codeObject = baseSerializer.Serialize(manager, value);

            if (codeObject is CodeStatementCollection)
            {
                CodeStatementCollection statements =
                    (CodeStatementCollection)codeObject;
                // Only a statement collection can take the comment; any other result is returned
                // unchanged.
                statements.Insert(0,
                    new CodeCommentStatement(
                    "!!! MY CUSTOM COMMENT !!!"));
            }

            return codeObject;
        }
	
    }
}
