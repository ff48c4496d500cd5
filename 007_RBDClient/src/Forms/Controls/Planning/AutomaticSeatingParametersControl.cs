/*
 * Collects the automatic seating options from DevExpress editors and shows three count boxes
 * colored by value. The option properties read the editors on every access, so nothing is cached.
 * The strict special-participants checkbox drives the enabled and checked state of the
 * allow-ordinary checkbox through its CheckedChanged handler. Clear resets the fill order and
 * those two checkboxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    public partial class AutomaticSeatingParametersControl : ParametersBaseControl, MVP.TrainingAuditoriumAppointments.ISeatParameters
    {
        public AutomaticSeatingParametersControl()
        {
            InitializeComponent();
            // The fill order combo is filled from the AuditoriumFillOrder enum list, naming Value
            // and Description as its members; the AuditoriumFillOrder property casts EditValue
            // back to the enum.
            cb_FillOrder.Bind(EnumExtensions.ToEnumList(typeof(AuditoriumFillOrder)), "Value", "Description");
            cb_SpecialParticipantsInSpecialAuditoriumsStrictly.CheckedChanged += cb_SpecialParticipantsInSpecialAuditoriumsStrictly_CheckedChanged;

            if (!DesignMode)
            {
                // The no-decision counter is shown only when the resolved key reports IsValnoren; the
                // DesignMode check keeps the designer from resolving it.
                if (!Key.IsValnoren)
                {
                    tb_NoDecision.Visible = false;
                    label_noDecision.Visible = false;
                }
            }
           
        }

        public AuditoriumFillOrder? AuditoriumFillOrder 
            => (AuditoriumFillOrder?)cb_FillOrder.EditValue;

        public bool SpecialParticipantsInSpecialAuditoriumsStrictly 
            => cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Checked;

        public bool AllowOrdinarParticipantsInSpecialAuditoriums 
            => cb_AllowOrdinarParticipantsInSpecialAuditoriums.Checked;

        public bool UseNotAppointedAuditory
            => cb_UseNotAppointedAuditory.Checked;


        public bool MinComplect 
            => cb_MinComplect.Checked;

        /// <summary>
        /// The other checkboxes and the minimal participant text keep their values. If strict was
        /// checked, unchecking it runs the handler, which disables allow-ordinary and leaves it
        /// checked.
        /// </summary>
        public override void Clear()
        {
            cb_FillOrder.EditValue = null;
            cb_AllowOrdinarParticipantsInSpecialAuditoriums.Checked = true;
            cb_SpecialParticipantsInSpecialAuditoriumsStrictly.Checked = false;
        }

        public int MinimalParticipant 
            => tb_minParticipant.Text.To<int>();

        /// <summary>
        /// Hiding the panel also unchecks the option, so a hidden option cannot stay selected.
        /// </summary>
        public void SetUseNotAppointedAuditoryVisible(bool isVible)
        {
            pnlUseNotAppointedAuditory.Visible = isVible;
            if (!isVible)
                cb_UseNotAppointedAuditory.Checked = false;
        }

        private void cb_SpecialParticipantsInSpecialAuditoriumsStrictly_CheckedChanged(object sender, EventArgs e)
        {
            // When strict is checked, allow-ordinary is enabled but cleared. When strict is
            // unchecked, allow-ordinary is disabled and forced on.
            if (sender is CheckEdit cb)
            {
                cb_AllowOrdinarParticipantsInSpecialAuditoriums.Enabled = cb.Checked;
                cb_AllowOrdinarParticipantsInSpecialAuditoriums.Checked = !cb.Checked;
            }
        }

        public int NotHaveGiaAllowed
        {
            set
            {
                // A value of 3 gives a LightCoral box and 0 gives a LightGreen one. The disabled
                // text color is set to black.
                tb_NoGiaAllowed.Properties.Appearance.BackColor = value > 0 ? Color.LightCoral : Color.LightGreen;
                tb_NoGiaAllowed.Properties.AppearanceDisabled.ForeColor = Color.Black;
                tb_NoGiaAllowed.Text = value.ToString();
            }
        }

        public int NotHaveDecision
        {
            set
            {
                // Unlike the other counters, a positive count here is shown in Orchid.
                tb_NoDecision.Properties.Appearance.BackColor = value > 0 ? Color.Orchid : Color.LightGreen;
                tb_NoDecision.Properties.AppearanceDisabled.ForeColor = Color.Black;
                tb_NoDecision.Text = value.ToString();
            }
        }

        public int NotAppointed
        {
            set
            {
                tb_NotAppointed.Properties.Appearance.BackColor = value > 0 ? Color.LightCoral : Color.LightGreen;
                tb_NotAppointed.Properties.AppearanceDisabled.ForeColor = Color.Black;
                tb_NotAppointed.Text = value.ToString();
            }
        }


        /// <summary>
        /// The key is resolved from the container again on each access.
        /// </summary>
        protected static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

    }
}
