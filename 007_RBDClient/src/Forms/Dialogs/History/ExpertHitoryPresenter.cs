/*
 * Builds the change history of one expert and shows it in a modal dialog. Entries from the
 * expert's own log and from the expert's subject log are both converted to LogDifferenceItem and
 * merged into one list. The list is sorted newest first and handed to the view, and the window
 * title is set from the expert's record before the dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using Castle.ActiveRecord;
using RBD.Client.Domain.Logging.Experts;
using RBD.Client.Domain.Logging.Workers;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.History
{
    public class ExpertHitoryPresenter : Presenter<IHitoryDialog, Form>
    {
        private readonly Guid _expertId;

        public ExpertHitoryPresenter(Type form, Guid expertId)
            : base(form)
        {
            _expertId = expertId;
        }

        public DialogResult ShowForm(IWin32Window owner)
        {
            var items = new List<LogDifferenceItem>();

            ExpertLogEntity[] loge = new ExpertLogQuery(_expertId).Execute();
            items.AddRange(loge.ToLogDifferenceItems());

            SpecializationLogEntity[] logw = new ExpertSubjectsLogQuery(_expertId).Execute();
            items.AddRange(logw.ToLogDifferenceItems());

            // Sorting after the merge interleaves the two logs by date, so they do not appear as
            // two separate blocks.
            View.History = items.OrderByDescending(x => x.HistoryDate).ToArray();
            CurrentView.Text = string.Format("История изменений эксперта {0}", ActiveRecordBase<RbdExperts>.Find(_expertId).Fio);
            return CurrentView.ShowDialog(owner);
        }
    }
}
