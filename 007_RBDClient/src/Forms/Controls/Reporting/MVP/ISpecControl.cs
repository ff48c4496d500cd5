/*
 * Returns the chosen specs as a list of ints, plus an All flag.
 */
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.Reporting.MVP
{
    public interface ISpecControl
    {
        List<int> SelectedSpecs { get; }
        bool All { get; }
    }
}
