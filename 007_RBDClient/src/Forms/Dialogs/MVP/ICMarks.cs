/*
 * Write-only view contract that shows MarksСEntity rows under a dialog name.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface ICMarks : IView
    {
        IList<MarksСEntity> MarksC { set; }
        string DialogName { set; }
    }
}
