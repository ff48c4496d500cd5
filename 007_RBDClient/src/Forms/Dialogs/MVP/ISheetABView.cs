/*
 * Write-only fields for the AB answer sheet.
 */
namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISheetABView
    {
        string ABExamString { set; }
        int ABSchoolCode { set; }
        int ABStationCode { set; }
        string ABAuditoriumCode { set; }
        string ABBarcode { set; }
        /// <summary>
        /// Nullable, so the variant can be left blank.
        /// </summary>
        int? ABVariant { set; }
        bool ABPartSign { set; }
    }
}
