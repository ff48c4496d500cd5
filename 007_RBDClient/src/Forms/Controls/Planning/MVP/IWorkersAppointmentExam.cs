/*
 * Worker appointment view contract. The caller reads the PPE filter, exam, date text, wave and
 * selected station, writes station and wave lists, and moves worker lists in and out. Events use
 * Action forms; the unappoint-on-exam and populate-exams events pack exams and a station into a
 * KeyValuePair.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.Planning.FilterControls.MVP;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public interface IWorkersAppointmentExam : IView, ILockPlanning
    {
        IFilterPPEControl PPEFilter
        {
            get;
        }

        RbdBinding<StationsEntity> StationsList
        {
            set;
        }

        List<INameEntity<int>> WavesList
        {
            set;
        }

        DatExams ExamSelected
        {
            get;
        }

        String SelectedDate
        {
            get;
        }

        Nullable<int> SelectedWave
        {
            get;
        }

        List<PPEWorkerEntity> StationWorkers
        {
            set;
        }

        /// <summary>
        /// Read-write, unlike StationWorkers, which is write-only, and SelectedStationWorkers,
        /// which is read-only.
        /// </summary>
        List<PPEWorkerEntity> StationWorkersOnExam
        {
            get;
            set;
        }

        List<PPEWorkerEntity> SelectedStationWorkers
        {
            get;
        }

        event Action OnShowPPE;
        event Action OnShowAppointWorkers;
        event Action<StationsEntity> OnUnappointWorkers;
        event Action<StationsEntity> OnPopulateStationInfo;
        /// <summary>
        /// Key holds an array of DatExams and Value one StationsEntity, while OnPopulateExamsInfo
        /// pairs a single DatExams with the station.
        /// </summary>
        event Action<KeyValuePair<DatExams[], StationsEntity>> OnUnappointWorkersOnExamCommon;
        event Action<KeyValuePair<DatExams, StationsEntity>> OnPopulateExamsInfo;

        StationsEntity SelectedRow
        {
            get;
        }

        /// <summary>
        /// На дату есть бланки: изменения запрещены
        /// </summary>
        bool LockExamDate { set; }
    }
}
