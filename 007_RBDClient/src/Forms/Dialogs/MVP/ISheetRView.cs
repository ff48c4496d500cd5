/*
 * Fields for the registration sheet: exam, codes, participant identity and document, and removal
 * flags.
 */
using RBD.Client.Forms.Controls;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ISheetRView
    {
        string RExamString { set; }
        int RSchoolCode { set; }
        int RStationCode { set; }
        string RAuditoriumCode { set; }
        string RBarcode { set; }
        string RFIO { set; }
        string RDocSeries { set; }
        string RDocNumber { set; }
        Gender RSex { set; }
        bool RPartSign { set; }
        string ROrgSign { set; }
        bool RPartRemoved { set; }
        bool RRemovedByValuableReason { set; }
        /// <summary>
        /// Has no R prefix, unlike the other members.
        /// </summary>
        string VariantCode { set; }
        /// <summary>
        /// The only getter here; it exposes a nested results view instead of a value.
        /// </summary>
        IOpusResultsView OpusResults { get; }
        string Mark5StringResult { set;}
        bool VoiceOvz { set; }
    }
}
