/*
 * Presenter for the worker-appointment-on-exams view. On construction it loads the wave list, sets
 * the PPE filter's region on load and subscribes to the view's events. Showing PPEs, or a refresh
 * from the UI service, rebuilds the stations grid from the filter's government and area. Selecting
 * a station loads its workers, and selecting an exam loads the workers appointed to it and its
 * lock state. Unappoint actions go through WorkersAppointmentLogic, then ask the UI service to
 * refresh forms of this view type.
 */
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Stations.StationsQueries;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;
using RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class WorkersAppointmentExamPresenter : Presenter<IWorkersAppointmentExam, UserControl>
    {
        public WorkersAppointmentExamPresenter(Type form)
            : base(form)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            // The region code is read from the services key when the filter loads, not when the
            // presenter is built.
            View.PPEFilter.Load += delegate { View.PPEFilter.RegionNumber = ServicesPresenter.Key.RegionCode; };

            View.OnShowPPE += delegate { View.StationsList = BuildList(); };

            View.OnPopulateStationInfo += new Action<StationsEntity>(View_OnPopulateStationInfo);
            View.OnUnappointWorkers += new Action<StationsEntity>(View_UnappointWorkers);
            View.OnPopulateExamsInfo += new Action<KeyValuePair<DatExams, StationsEntity>>(View_OnPopulateExamsInfo);
            View.OnUnappointWorkersOnExamCommon += new Action<KeyValuePair<DatExams[], StationsEntity>>(View_UnappointWorkersOnExamCommon);

            // This handler can fire after the view is closed, so the IsDisposed check stops a
            // rebuild on a disposed control.
            ServicesPresenter.UIService.WorkersAppointmentExamRefresh += (a, b) =>
            {
                if (!CurrentView.IsDisposed)
                {
                    View.StationsList = BuildList();
                }
            };
        }

        private void View_UnappointWorkers(StationsEntity e)
        {
            // The logic call returns the station's updated worker list, which replaces the grid
            // contents.
            View.StationWorkers = WorkersAppointmentLogic.Instance.UnappointWorkers(CurrentView, e.Id, View.SelectedStationWorkers);
            ServicesPresenter.UIService.RefreshFormsData<IWorkersAppointmentExam>(View);
        }

        private void View_OnPopulateStationInfo(StationsEntity e)
        {
            View.StationWorkers = RbdStationWorkers.FindEntityOnStation(e.Id);
        }

        private void View_OnPopulateExamsInfo(KeyValuePair<DatExams, StationsEntity> e)
        {
            View.StationWorkersOnExam = BuildWorkerOnExamList(e.Key, e.Value);
            // With no exam or no station, LockExamDate keeps its previous value.
            if (e.Key != null && e.Value != null)
            {
                // The exam date counts as locked if the date itself is locked or this station's
                // exam on that date is locked.
                View.LockExamDate = Locker.IsDateLocked(e.Key.ExamDate) || Locker.IsStationExamLocked(e.Value.Id, e.Key.ExamGlobalID, e.Key.ExamDate).AsBool();
            }
        }

        private void View_UnappointWorkersOnExamCommon(KeyValuePair<DatExams[], StationsEntity> e)
        {
            View.StationWorkersOnExam = WorkersAppointmentLogic.Instance.UnappointWorkersOnExamCommon(CurrentView, e, View.StationWorkersOnExam);
            ServicesPresenter.UIService.RefreshFormsData<IWorkersAppointmentExam>(View);
        }

        private RbdBinding<StationsEntity> BuildList()
        {
            var stations = new StationGridEntitiesQuery(View.PPEFilter.SelectedGovernment, View.PPEFilter.SelectedArea).Execute();
            return new RbdBinding<StationsEntity>(stations);
        }

        private static List<PPEWorkerEntity> BuildWorkerOnExamList(DatExams exam, BaseGuidKey<StationsEntity> entity)
        {
            // A missing exam or station gives an empty list, which clears the grid instead of
            // querying.
            return (exam == null || entity == null) ? new List<PPEWorkerEntity>() : RbdStationWorkers.FindEntityOnStationAppointedOnExam(exam, entity.Id).ToList();
        }
    }
}
