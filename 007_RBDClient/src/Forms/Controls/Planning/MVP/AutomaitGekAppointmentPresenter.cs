/*
 * Drives the dialog that appoints GEK members automatically. On load it fills the wave and subject
 * lists and, for MOYO keys, preselects the government. The view's Appoint, Unappoint and Recount
 * events then act on the selected date and governments. Appoint and Unappoint fall back to every
 * government of the key's region when none is selected, and both refresh the counters through
 * Recount afterwards. Appointment runs on a wait window inside a new transaction that commits only
 * when ExecuteGekAppointment reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// Реализует логику управления контролом AutomaitGekAppointment 
    /// (автоматическое назначения членов ГЭК)
    /// </summary>
    public class AutomaitGekAppointmentPresenter : RBD.Client.MVP.Presenter<IAutomaitGekAppointment, Form>
    {
        public AutomaitGekAppointmentPresenter(Type form)
            : base(form)
        {
        	this.View.Load += delegate(object o, EventArgs e)
            {
                List<INameEntity<int>> ws = DatWaves.FindNameEntityAll();
                // Without the IsValnoren flag only the waves with IDs 1 and 2 stay in the list.
                if (!RBD.Client.MVP.ServicesPresenter.Key.IsValnoren)
                {
                    ws = ws.Where(x => x.ID == 1 || x.ID == 2).ToList();
                }
                View.WavesList = ws;
                // Only subjects with test type code 4 or 5 are offered, each mapped to ID =
                // SubjectCode and Name = SubjectFullName.
                View.SubjectsList = DatSubjects.FindAll().Where(item=>item.TestTypeCode == 4 || item.TestTypeCode == 5)
                    .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectFullName })
                    .Cast<INameEntity<int>>().ToList();
                if (RBD.Client.MVP.ServicesPresenter.Key.IsMoyo)
                {
                    View.SetGovernment(RBD.Client.MVP.ServicesPresenter.Key.MOYOId);
                }
            };
            View.Appoint += new EventHandler(View_Appoint);
            View.Unappoint += new EventHandler(View_Unappoint);
            View.Recount += new EventHandler(View_Recount);
        }

        /// <summary>
        /// Does nothing unless a date and at least one government are selected, so the counters
        /// keep their previous values.
        /// </summary>
        private void View_Recount(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(View.SelectedDate) 
                && View.SelectedGovernments != null 
                && View.SelectedGovernments.Length > 0)
            {
                Recount(View.SelectedGovernments);
            }
        }

        /// <summary>
        /// The four tuple fields fill, in order, the PPE count, the number still needing
        /// appointment, those appointed and those available.
        /// </summary>
        public void Recount(Guid[] govList)
        {
            RBD.Client.Common.Entity.Tuple<int, int, int, int> result = RbdStationWorkerOnExam.CalcGekParams(govList, View.SelectedDate, View.AppointGekFromYourGov);
            View.PPECount = result.X1;
            View.NeedAppoint = result.X2;
            View.Appointed = result.X3;
            View.Available = result.X4;
        }

        private void View_Unappoint(object sender,EventArgs e)
        {
            if (XtraMessageBox.Show("Вы уверенны что хотите удалить назначение работников?", string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // With no selection the whole region is used, so Unappoint can affect every government
            // of the key's region.
            Guid[] govList = View.SelectedGovernments != null && View.SelectedGovernments.Length > 0
                                 ? View.SelectedGovernments
                                 : RbdGovernments.FindAll(RBD.Client.MVP.ServicesPresenter.Key.Region).Select(x => x.Id).ToArray();
            List<string> error_list = new List<string>();
            using (new TransactionScope())
            {
                // Workers at stations with seating are left in place and only their station codes
                // are collected, deduplicated, for the message: codes 5, 5 and 7 become "5, 7".
                // Only records with zero seating are unappointed for the date parsed from
                // SelectedDate.
                var ss_list = RbdStationWorkerOnExam.GetUnAppointWorkersIds(View.SelectedDate, govList);
                error_list.AddRange(ss_list.Where(x => x.SeatingCount > 0).Select(x => x.StationCode.ToString()).Distinct());
                Guid[] wcs_ids = ss_list.Where(x => x.SeatingCount == 0).Select(x => x.StationWorkerOnExamID).ToArray();
                RbdStationWorkerOnExam.FindAll(wcs_ids).Select(x=>x.StationWorker).ToList().ForEach(x => x.Unappoint(DateTime.Parse(View.SelectedDate)));
            }
            // Uses the same government list as the unappointment, so the counters cover the whole
            // region when nothing was selected.
            Recount(govList);
            if (error_list.Any())
            {
                ((IShowMessage) View).ShowInfoMessage(
                    String.Format("Отмена назначения членов ГЭК не была произведена в следующих ППЭ из-за наличия рассадки: {0}", String.Join(", ", error_list.ToArray())));
            }
        }

        /// <summary>
        /// Returns true when any exam on the selected date has a voice subject; Appoint passes this
        /// as onlyWithCertificateWorkers.
        /// </summary>
        bool GetOnlyWithCertificateWorkers()
        {
            var examsForAppoint = DatExams.FindAll().Where(x => x.ExamDate == View.SelectedDate).ToArray();
            return examsForAppoint.Any(x => x.SubjectCode.IsVoice);
        }

        private void View_Appoint(object sender, EventArgs e)
        {
            bool result = true;
            // result starts true and govList empty; the handler overwrites both through the
            // closure, and they are read after the wait window returns.
            Guid[] govList = new Guid[0];
            EventHandler handler = delegate
            {
                using (TransactionScope scope = new TransactionScope(TransactionMode.New))                
                {
                    govList = View.SelectedGovernments != null && View.SelectedGovernments.Length > 0
                                  ? View.SelectedGovernments
                                  : RbdGovernments.FindAll(RBD.Client.MVP.ServicesPresenter.Key.Region).Select(x => x.Id).ToArray();
                    // Every government maps to the whole list: for {A, B} the dictionary is A →
                    // {A, B} and B → {A, B}.
                    Dictionary<Guid, Guid[]> gelDict = govList.ToDictionary(x => x, y => govList);

                    var onlyWithCertificateWorkers = GetOnlyWithCertificateWorkers();
                    result = RbdStationWorkerOnExam.ExecuteGekAppointment(gelDict, View.SelectedDate, View.AppointGekFromYourGov, onlyWithCertificateWorkers);
                    if (result)
                    {
                        // Pending changes are flushed before the commit vote; a false result votes
                        // the whole appointment back.
                        scope.Flush();
                        scope.VoteCommit();
                    }
                    else
                        scope.VoteRollBack();
                }
            };
            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, handler);
            base.ShowDialog(waitWindow);
            if (!result)
            {
                XtraMessageBox.Show(CurrentView, "Невозможно выполнить назначение работников в некоторых МСУ");
            }
            else
            {
                XtraMessageBox.Show(CurrentView, "Назначение работников успешно выполнено");
            }
            // Counters are refreshed whatever the outcome, using the list the handler chose.
            Recount(govList);
        }

        public void ShowDialog(Form parentForm)
        {
            // Shows the view modally, owned by parentForm.
            CurrentView.ShowDialog(parentForm);
        }
    }
}
