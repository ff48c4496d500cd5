/*
 * Loads the change log of one school and sorts it newest first into the history dialog. It then
 * titles the window with the school's code and shows it modally, returning the dialog result.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using Castle.ActiveRecord;
using RBD.Client.Domain.Logging.Schools;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;
using System.Linq;

namespace RBD.Client.Forms.Dialogs.History
{
    public class SchoolHitoryPresenter : Presenter<IHitoryDialog, Form>
    {
        private readonly Guid _schoolId;

        public SchoolHitoryPresenter(Type form, Guid schoolId)
            : base(form)
        {
            _schoolId = schoolId;
        }

        public DialogResult ShowForm(IWin32Window owner)
        {
            SchoolsLogEntity[] stationLog = new SchoolsLogQuery(_schoolId).Execute();

            // Ordering by HistoryDate descending puts the newest changes at the top.
            View.History = stationLog.ToLogDifferenceItems().OrderByDescending(x => x.HistoryDate).ToArray();
            // The school is looked up by the same id, and the title shows its SchoolCode rather
            // than a name.
            CurrentView.Text = string.Format("История изменений ОО {0}", ActiveRecordBase<RbdSchools>.Find(_schoolId).SchoolCode);
            return CurrentView.ShowDialog(owner);

        }
    }
}
