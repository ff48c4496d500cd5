using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    /// <summary>
    /// Условие количества сданных экзаменов
    /// </summary>
    public partial class ParticipantSearchItemTotalSubject : UserControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ParticipantSearchItemTotalSubject()
        {
            InitializeComponent();

            var dvSource = EnumExtensions.ToEnumList(typeof(SearchEqualType));
            cb_EqualType.Bind(dvSource);
            // Starts on enum value 0; EqualType reads a null EditValue as that value and unboxes
            // any other, so it must stay an int.
            cb_EqualType.EditValue = 0; 
        }

        /// <summary>
        /// Тип сравнения
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchEqualType EqualType
        {
            get { return cb_EqualType.EditValue == null ? default(SearchEqualType) : (SearchEqualType)(cb_EqualType.EditValue); }
            set { cb_EqualType.EditValue = (int)value; }
        }
        /// <summary>
        /// Значение сравнения
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int? ExamCount
        {
            get
            {
                int res;
                // The mask allows only 0 to 14, so a parsed value stays in that range; empty or
                // partial text gives null, meaning no count condition.
                if (int.TryParse(tb_examCount.Text, out res))
                    return res;
                return null;
            }
            set
            {
                // A null value leaves the previous text in place rather than clearing it.
                if (value.HasValue)
                    tb_examCount.Text = value.ToString();
            }

        }
    }
}
