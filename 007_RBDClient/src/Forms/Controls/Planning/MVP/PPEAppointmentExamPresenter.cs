/*
 * Presenter for the screen that assigns exams to stations. It searches the stations reserved for
 * the chosen exams, shows the calculated totals and the exam-date lock, and writes the user's
 * changes to station exam records. Search, external refresh and apply each run inside a WaitWindow
 * shown as a dialog. When the view is disposed, the UI service subscription is removed so the
 * service stops calling a dead presenter.
 */
using RBD.Client.Services.Lockers;
namespace RBD.Client.Forms.Controls.Planning.MVP
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Castle.ActiveRecord;
    using DevExpress.XtraEditors;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation;
    using RBD.Client.MVP;
    using RBD.Common.EventArgs;

    public class PPEAppointmentExamPresenter : Presenter<IPPEAppointmentExam, UserControlBase>
    {
        public PPEAppointmentExamPresenter(Type form)
            : base(form)
        {
            View.OnSearchClick += View_OnSearch;
            View.OnApplyExamsClick += View_OnApplyExamsClick;
            View.Disposed += View_Disposed;
            ServicesPresenter.UIService.PPEAppointmentExamRefresh += UIService_PPEAppointmentExamRefresh;
        }

        void View_Disposed(object sender, EventArgs e)
        {
            ServicesPresenter.UIService.PPEAppointmentExamRefresh -= UIService_PPEAppointmentExamRefresh;            
        }

        void UIService_PPEAppointmentExamRefresh(object sender, EventArgs e)
        {
            // Without a filter there is nothing to search, so no wait window is shown.
            if (View.ExamFilter == null) return;

            EventHandler wc_n = (a, b) =>
                                    { 
                                        // A refresh passes false because it is triggered from
                                        // elsewhere, so a missing exam selection should not pop up
                                        // a message.
                                        DoSearch(false);
                                        
                                        if (View.ExamFilter.ExamDate.HasValue)
                                            View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                                    };

            var wc = new WaitWindow();
            wc.Add(WaitWindow.CallDelegateMethod.Synh, wc_n);
            ShowDialog(wc);
        }

        private void View_OnApplyExamsClick(object sender, CustomHandler<System.Collections.Generic.List<Common.Entity.StationAppointmentEntity>> e)
        {
            EventHandler wc_n = (a, b) =>
            {
                foreach (var station in e.Argument)
                {
                    // Only exams the user changed are touched.
                    foreach (var exam in station.AppointmentExam.Where(x => x.HasChange))
                    {
                        if (!exam.Choose)
                        {
                            var db = RbdStationsExams.Find(station.StationID, exam.ExamGlobalId);
                            // An unchosen exam's record is deleted only when it exists, has no
                            // worker and has zero participants applied; otherwise it is kept.
                            if (db != null && !exam.HasWorker && exam.ParticipantsApplied == 0)
                            {
                                // The auditorium collection is cleared before Delete is called on
                                // the record.
                                if (db.StationExamAuditories != null) db.StationExamAuditories.Clear();
                                db.Delete();
                            }
                        }
                        else
                        {
                            var db = RbdStationsExams.Find(station.StationID, exam.ExamGlobalId);
                            // A chosen exam without a record gets a new one with a fresh Guid and
                            // with its exam and station loaded by id.
                            if (db == null)
                            {
                                db = new RbdStationsExams
                                {
                                    Id = Guid.NewGuid(),
                                    PlacesCount = exam.Places,
                                    Exam = DatExams.Find(exam.ExamGlobalId),
                                    Station = ActiveRecordBase<RbdStations>.Find(station.StationID)
                                };
                                db.Create();
                            }

                            // Places are set and saved for both new and existing records, so an
                            // existing record picks up the edited count.
                            db.PlacesCount = exam.Places;
                            db.Save();
                        }
                    }
                }
            };
            // Added as the synchronous step after the saving step; it refreshes other forms
            // showing this view type and repeats the search with messages on.
            EventHandler wc_s= (a, b) =>
                             {
                                 RBD.Client.MVP.ServicesPresenter.UIService.RefreshFormsData<IPPEAppointmentExam>(View);
                                 DoSearch(true);
                             };
            var wc = new WaitWindow();
            wc.Add(WaitWindow.CallDelegateMethod.Asynh, wc_n);
            wc.Add(WaitWindow.CallDelegateMethod.Synh, wc_s);
            ShowDialog(wc);
        }


        private void DoSearch(bool showMessage)
        {
            if (View.ExamFilter == null) return;
            // With no exams selected the search stops. The message about choosing a planning date
            // is shown only when showMessage is true.
            if (View.ExamFilter.Exams.Length == 0)
            {
                if(showMessage)
                    XtraMessageBox.Show(CurrentView, "Необходимо выбрать дату планирования", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            
            // The station list arrives through this callback. BeginInvoke puts the assignment on
            // the view's UI thread, and it is skipped once the view is disposed.
            Action<System.Collections.Generic.List<Common.Entity.StationAppointmentEntity>> result_op = result =>
                                      {
                                          EventHandler ehan = (a, b) =>
                                                                  View.Stations = result;

                                          if (!CurrentView.IsDisposed)
                                              CurrentView.BeginInvoke(ehan);
                                      };
            RbdStations.GetStationsReservedToExam(View.ExamFilter, View.LimitAuditoriumsOnly, View.AppointedOnly, result_op);

            if(View.ExamFilter.ExamDate.HasValue)
            {
                // Totals are calculated only when an exam date is set, using the participant rise
                // and station volume values from the view.
                var pa = new PPEAppointmentCalculation.PPEAppointmentExamCalculation(View.ExamFilter.ExamDate.Value);
                pa.SetFilter(View.ExamFilter, View.LimitAuditoriumsOnly, View.AppointedOnly).Calculate(View.ParticipantRise, View.StationVolumeRerise);
                View.ExamCalculation = pa.GetTotals();
            }
        }

        private void View_OnSearch(object sender, EventArgs e)
        {
            if (View.ExamFilter == null) return;

            EventHandler wc_n = (a, b) =>
                                    { 
                                        // A user-started search passes true so an empty exam
                                        // selection is reported.
                                        DoSearch(true);
                                        
                                        if (View.ExamFilter.ExamDate.HasValue)
                                            View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);
                                    };

            var wc = new WaitWindow();
            wc.Add(WaitWindow.CallDelegateMethod.Synh, wc_n);
            ShowDialog(wc);
        }
    }
}
