/*
 * Shows a signed seat count in a text box and colours the box and sets a caption label by its
 * sign. The sign is kept in the box's Tag and the magnitude in its Text. Setting PlacesNeeded
 * picks one of the two designer-editable captions, so those captions must be assigned before the
 * count for the label to show them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Контрол, отображающий разницу между заданным и отображаемым количеством мест
    /// текстовками и TextBox'ом
    /// </summary>
    public partial class TextBoxValueAndDescription : UserControl
    {
        string _negativeValue;
        string _positiveValue;

        public TextBoxValueAndDescription()
        {
            InitializeComponent();
            // The label stays empty until PlacesNeeded is first set.
            lb_description.Text = "";
        }

        public int PlacesNeeded
        {
            get 
            { 
                // A missing Tag is replaced with a plain object, so the comparison below treats
                // the value as non-negative.
                if (tb_PlacesNeeded.Tag == null) tb_PlacesNeeded.Tag = new object();
                return tb_PlacesNeeded.Tag.Equals("-") ? -tb_PlacesNeeded.Text.To<int>() : tb_PlacesNeeded.Text.To<int>();
            }
            set 
            {
                if (value < 0)
                {
                    tb_PlacesNeeded.Tag = "-";
                }
                else tb_PlacesNeeded.Tag = new object();
                tb_PlacesNeeded.Text = Math.Abs(value).ToString();
                // Reads the value back through the getter. For example, -5 stores Tag "-" and Text
                // "5" and reads back as -5, giving green with NegativeValue. Zero also takes the
                // green branch.
                if (PlacesNeeded > 0)
                {
                    tb_PlacesNeeded.BackColor = Color.LightCoral;
                    lb_description.Text = PositiveValue;
                }
                else
                {
                    tb_PlacesNeeded.BackColor = Color.LightGreen;
                    lb_description.Text = NegativeValue;
                } 
            }
        }

        [Browsable(true)]
        [DefaultValue("Не хватает мест в назначенных аудиториях:")]
        public string NegativeValue
        {
            get { return _negativeValue; }
            set { _negativeValue = value; }
        }

        [DefaultValue("Избыток мест в назначенных аудиториях:")]
        [Browsable(true)]
        public string PositiveValue
        {
            get { return _positiveValue; }
            set { _positiveValue = value; }
        }
    }
}
