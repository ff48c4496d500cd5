/*
 * A search-condition control with a single lookup filled from the ParticipantSearchRegistryType
 * values, where RegistryType converts between the enum and the lookup's int EditValue.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    /// <summary>
    /// Варианты поиска для условия участия в выбранном экзамене( полный список, по перечню ЭГ/КОЦОКО/ГИА-11)
    /// </summary>
    public partial class ParticipantSearchItemRegistryExam : UserControl
    {
        public ParticipantSearchItemRegistryExam()
        {
            InitializeComponent();

            var dvSource = EnumExtensions.ToEnumList(typeof(ParticipantSearchRegistryType));
            cb_registryType.Bind(dvSource); 
            // Selects enum value 0 when the control is created.
            cb_registryType.EditValue = 0; 
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchRegistryType RegistryType
        {
            // A null EditValue reads as RegistationAnySubject instead of failing the cast. Any
            // other value is unboxed directly, so the stored value must stay an int, as the setter
            // and constructor keep it.
            get {  return cb_registryType.EditValue == null ? ParticipantSearchRegistryType.RegistationAnySubject : (ParticipantSearchRegistryType)cb_registryType.EditValue; }
            set 
            {
                cb_registryType.EditValue = (int)value; 
            }
        }
    }
}
