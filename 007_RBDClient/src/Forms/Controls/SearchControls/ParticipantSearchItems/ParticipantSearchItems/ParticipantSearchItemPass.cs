/*
 * A search-condition control with a pass-type lookup and a checked list of exam pass types, where
 * PassType and PassChangeType read and write the two editors directly. The checked list is shown
 * only while the lookup holds PassTypeSearch.NotActual, and the lookup's EditValueChanged handler
 * keeps that rule.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    public partial class ParticipantSearchItemPass : UserControl
    {
        public ParticipantSearchItemPass()
        {
            InitializeComponent();


            var dvSource = EnumExtensions.ToEnumList(typeof(PassTypeSearch));
            cb_passTypeFilter.Bind(dvSource);

            // Starts on enum value 0, stored as an int because the PassType getter unboxes
            // EditValue straight into the enum.
            cb_passTypeFilter.EditValue = 0;
            cb_passChangeType.Bind(TelbetecExamPassport.GetListExamPassType()); 
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] PassChangeType
        {
            get { return cb_passChangeType.GetCobmoSelected(); }
            set { cb_passChangeType.SetCobmoSelected(value); }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PassTypeSearch PassType
        {
            get { return (PassTypeSearch)cb_passTypeFilter.EditValue; }

            set
            {
                cb_passTypeFilter.EditValue = (int)value; 
            }
        }

        private void cb_passTypeFilter_EditValueChanged(object sender, EventArgs e)
        {
            // For any other pass type the checked list goes through SetCobmoSelected with no
            // arguments before it is hidden.
            if (PassType != PassTypeSearch.NotActual)
                cb_passChangeType.SetCobmoSelected();
            cb_passChangeType.Visible = PassType == PassTypeSearch.NotActual;
        }
  

    }
}
