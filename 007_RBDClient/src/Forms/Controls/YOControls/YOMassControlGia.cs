/*
 * Form control for mass entry that only changes the owner label of the personal info block to the
 * one for GIA-9 staff.
 */
namespace RBD.Client.Forms.Controls.YOControls
{
    public class YOMassControlGia:YOMassControl
    {
        /// <summary>
        /// Контрол для ответственных ГИА
        /// </summary>
        public YOMassControlGia()
        {
            personalInfo.OwnerEgeFioLabel = "Ответственный за\nпроведение ГИА-9:";
        }
    }
}
