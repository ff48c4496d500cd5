/*
 * Selector that returns the chosen positions as a list of ints.
 */
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface IPositionControl
    {
        List<int> SelectedPositions { get; }
    }
}
