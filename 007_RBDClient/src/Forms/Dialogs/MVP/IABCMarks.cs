/*
 * Write-only view contract that shows Marks_AB rows under a dialog name.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Consolidation;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IABCMarks : IView
    {
        IList<Marks_AB> MarksAB { set; }
        string DialogName { set;  }
    }
}
