/*
 * Offers every ExamFormatCode in a drop-down by its description. Code reads the selected
 * EnumDescription back as the enum, or None when nothing is selected. Setting a code with no
 * matching item clears the selection, which then reads as None.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    /// <summary>
    /// Формат экзамена для условия поиска по формату регистрации.
    /// </summary>
    public class ParticipantSearchItemExamFormat : UserControl
    {
        private readonly ComboBox _format = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };

        public ParticipantSearchItemExamFormat()
        {
            _format.DisplayMember = "Description";
            _format.Items.AddRange(EnumExtensions.ToEnumList(typeof(ExamFormatCode)).Cast<object>().ToArray());
            Controls.Add(_format);
            Height = 30;
            // A new control starts with NoProctorNoVoice selected, not with an empty choice.
            Code = ExamFormatCode.NoProctorNoVoice;
        }

        public ExamFormatCode Code
        {
            get
            {
                var item = _format.SelectedItem as EnumDescription;
                return item == null ? ExamFormatCode.None : (ExamFormatCode)item.Value;
            }
            set { _format.SelectedItem = _format.Items.Cast<EnumDescription>().FirstOrDefault(x => x.Value == (int)value); }
        }
    }
}
