/*
 * Write-only view contract that shows change history for records, exams and auditoriums, and sets
 * the tab caption.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Logging;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IHitoryDialog : IView
    {
        IEnumerable<LogDifferenceItem> History { set; }
        IEnumerable<ParticipantsExamHistoryEntity> ExamsHistory { set; }
        IEnumerable<AuditoriumLogDifferenceItem> AuditoriumHistory { set; }
        string TabCaption { set; }
    }
}
