/*
 * Gives an appearance a solid background by setting both gradient colors to one color.
 */
using System.Drawing;
using DevExpress.Utils;

namespace RBD
{
    public static class AppearanceExtensions
    {
        public static void SetBackColor(this AppearanceObject appearance, Color color)
        {
            appearance.BackColor = color;
            appearance.BackColor2 = color;
        }
    }
}
