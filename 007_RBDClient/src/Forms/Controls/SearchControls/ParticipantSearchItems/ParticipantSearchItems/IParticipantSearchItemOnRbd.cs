/*
 * Search item with type and registration numbers and two nullable print filters. It hosts a
 * WinForms UserControl and supplies joins, params text and parameter values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    public interface IParticipantSearchItemOnRbd
    {
        string TypeNumber { get; set; }

        string RegNumber { get; set; }

        PrintFailure? PrintFailure { get; set; }

        MinorCertReasonPrint? PrintStatus { get; set; }

        UserControl Control { get; }

        string Joins { get; }

        string Params { get; }

        IDictionary<string, object> ParamsValue { get; }

        ParticipantSearchExamFilter ExamFilter { get; set; }
    }
}
