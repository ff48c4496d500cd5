/*
 * Write-only fields for the C answer sheet, including extra blank count and protocols.
 */
namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISheetCView
    {
        string CExamString { set; }
        int CSchoolCode { set; }
        int CStationCode { set; }
        string CAuditoriumCode { set; }
        string CBarcode { set; }
        /// <summary>
        /// Not nullable, unlike ABVariant, so a missing variant must be given as a number.
        /// </summary>
        int CVariant { set; }
        int CAdditionalBlanksCount { set; }
        string CProtocols { set; }
        bool CBlankEmtpy { set; }
    }
}
