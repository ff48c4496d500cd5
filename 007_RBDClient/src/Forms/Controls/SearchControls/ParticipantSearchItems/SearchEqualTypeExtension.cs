/*
 * Turns a SearchEqualType into the text of a comparison operator such as '>=' or '<>'.
 */
using System.Windows.Forms;
using RBD.Client.Forms.Controls.SearchControls.MVP;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    public static class SearchEqualTypeExtension
    {
        public static string GetOperatorValue(this SearchEqualType op)
        {
            // Any value not matched below, including one outside the enum, yields '='. For
            // example, G gives '>' and NotEq gives '<>'.
            string res = "=";
            switch (op)
            {
                case SearchEqualType.G:
                    res = ">";
                    break;
                case SearchEqualType.GEq:
                    res = ">=";
                    break;
                case SearchEqualType.L:
                    res = "<";
                    break;
                case SearchEqualType.LEq:
                    res = "<=";
                    break;
                case SearchEqualType.NotEq:
                    res = "<>";
                    break;
                default:
                    break;
            }
            return res;
        }
    }
}
