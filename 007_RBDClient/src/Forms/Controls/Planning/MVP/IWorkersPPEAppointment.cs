/*
 * Declares the view contract for assigning workers to stations in a planning screen, plus enums
 * for appointment modes. The presenter reads filters through getters (exam filter, subject
 * profiling, show type, position, role, specialization), pushes station and worker lists in
 * through setters, and reacts to events the view raises. Selection is exposed both as Guid arrays
 * and as entity lists. LockControl, EnabledCancelButton and LockExamDate let the presenter
 * restrict what the user can change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

#region

#endregion

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    /// <summary>
    /// An implementer must also satisfy IView, ILockPlanning and IShowMessage.
    /// </summary>
    public interface IWorkersPPEAppointment : IView, ILockPlanning, IShowMessage
    {
        IExamMainControl ExamFilter { get; }
        Int32[] SubjectProfiling { get; }

        /// <summary>Тип показа организаторов к распределению (обучение, гиа, фильтр по экзамену)</summary>
        ShowType WorkerShowType { get; }

        /// <summary>Только с необходимой должностью</summary>
        Boolean ShowOnlyNeedPosition { get; }

        /// <summary>Только с прикрепленым ППЭ</summary>
        Boolean ShowOnlyAttachStation { get; }

        /// <summary>Текущий код позиции работника</summary>
        WorkerPositionCode? CurrentWorkerPositionCode { get; }

        /// <summary>Код роли работника</summary>
        WorkerRoleCode? WorkerRoleCode { get; }

        /// <summary>Необходима роль работника</summary>
        Boolean WokerRoleNeed { get; }
        /// <summary>
        /// Both lists are write-only: the presenter replaces the whole list, and the selection is
        /// read back through the Selected members instead.
        /// </summary>
        List<StationAppointmentDtoEntity> Stations { set; }
        List<WorkersAppointmentEntity> Workers { set; }
        void SetWaitWorkerMessage();
        Guid[] WorkersSelected { get; }
        Guid[] StationsSelected { get; }
        List<StationAppointmentDtoEntity> StationsSelectedEntity { get; }
        List<WorkersAppointmentEntity> WorkersSelectedEntity { get; }
        IWorkerAppointType AppointTypeParameter { get; }

        /// <summary>Управление доступностью кнопки Отмена</summary>
        Boolean EnabledCancelButton { set; }

        void LockControl(Boolean val);
        event Action<Boolean> OnSearch;
        event EventHandler OnCancelLastAction;
        event EventHandler OnChangePosition;
        /// <summary>
        /// The three cancel events differ only by payload: a Guid array, a single Guid, or another
        /// Guid array. A handler must subscribe to the one the view actually raises.
        /// </summary>
        event Action<Guid[]> OnCancelAppointWorkers;
        event Action<Guid> OnCancelSingleWorker;
        event Action<Guid[]> OnCancelWorker;
        event Action<WorkerPositionCode> OnCancelAppointStation;
        event Action<WorkersAppointmentType> OnAppiontment;
        
        Boolean ParticipantSchoolOutcomingNoWorkerJob { get; }
        Boolean OnlyWithCertificate { get; }
        Boolean OnlyGweWorkers { get; }

        /// <summary>
        /// Инициализировать список предметов
        /// </summary>
        /// <param name="data">Источник данных</param>
        void SubjectsBind(List<INameEntity<Int32>> data);

        /// <summary>
        /// Инициализация необходимых должностей
        /// </summary>
        /// <param name="workerPositionCodes"></param>
        void WorkerPositionCodesNeededBind(WorkerPositionCode[] workerPositionCodes);

        WorkerSpecializationType WorkerSpecialization { get; }

        /// <summary>
        /// Дата экзамена заблокирована: назначения на нее не меняются.
        /// </summary>
        bool LockExamDate { set; }
    }

    /// <summary>
    /// Each Description label names a mode: manual, random, additional appointment, into stations
    /// at the worker's workplace school, into stations the worker is attached to, and with regard
    /// to other exams.
    /// </summary>
    public enum WorkersAppointmentType
    {
        [Description("Ручное назначение")] Manual,
        [Description("Случайное назначение")] Random,
        [Description("Доназначение")] AddAppointment,
        [Description("Назначать в ППЭ на базе ОО - места работы")] School,
        [Description("Назначать в ППЭ, к которым прикреплен работник")] Attach,
        [Description("Назначать с учетом назначения на другие экзамены")] AnotherExam
    }

    /// <summary>
    /// The labels name these modes: manual, automatic, with regard to other exams, into stations at
    /// the registration school, and completion of distribution.
    /// </summary>
    public enum ParticipantsAppointmentType
    {
        [Description("Ручное распределение")] Manual,
        [Description("Автоматическое распределение")] RandomAddon,
        [Description("Распределять с учетом назначения на другие экзамены")] AppointWithLaterExam,
        [Description("Распределять в ППЭ на базе ОО регистрации")] AppointBaseRegistry,
        [Description("Дораспределение участников")] RandomAddonOnlyComplete
    }

    /// <summary>
    /// These two calculator modes have no Description, so no label is attached to them.
    /// </summary>
    public enum StationAuditoriumCalculatorType
    {
        Recalculate,
        Addon
    }

    /// <summary>
    /// WorkerSpecialization on the view returns one of these values. Their labels read "excludes"
    /// and "includes".
    /// </summary>
    public enum WorkerSpecializationType
    {
        [Description("исключает")] Exclude,
        [Description("включает")] Include
    }
}
