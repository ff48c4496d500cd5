/*
 * View contract for editing one auditorium. It covers code, name, grid size, direction, limit
 * type, subjects, places, exam form and lock state. The presenter binds places and saves, and
 * moves between auditoriums through AuditoriumsList. It also reacts to verbal count and exam form
 * changes, so it can recheck capacity.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Common.Entity.StationEntities;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Inherits SubjectsSelected from IAuditoriumSubjects, so the same subject selection contract
    /// is shared with other auditorium views.
    /// </summary>
    public interface IAuditoriumDialog : IAuditoriumSubjects, IView
    {
        AuditoryEntity Auditorium { get; set; }
        Guid? StationID { get; set; }
        Guid AuditoriumID { get; set; }
        string AuditoriumCode { get; set; }
        string AuditoriumName { get; set; }
        /// <summary>
        /// RowsCount/ColsCount are the declared grid size; the Real* properties and BadPlacesCount
        /// hold the usable figures the presenter sets alongside them.
        /// </summary>
        int RowsCount { get; set; }
        int ColsCount { get; set; }
        RBD.Common.Enums.AuditoriumDirection AuditoriumDirectionTypeSelected { get; set; }
        List<RBD.Common.Enums.EnumDescription> LimitPotencialType { set; }
        RBD.Common.Enums.LimitPotencial LimitPotencialTypeSelected { get; set; }
        void DisableDirectionChanging(bool isDisabled);
        void SetDataSource(IList<PlaceEntry> source);

        event EventHandler Save;
        event EventHandler DialogResultOk;
        event EventHandler BindPlaces;
        /// <summary>
        /// Raised with the single place record the user changed, so the presenter can persist just
        /// that place.
        /// </summary>
        event Action<RBD.Client.Domain.RbdcPlaces> PlaceUpdate;
        /// <summary>
        /// Next/PrevAuditory let the presenter step through AuditoriumsList; OldAuditoriums keeps a
        /// second list beside it.
        /// </summary>
        event EventHandler NextAuditory;
        event EventHandler PrevAuditory;

        int Size { set; }
        int BadPlacesCount { get; set; }
        int RealVolume { get; set; }
        int RealColsCount { get; set; }
        int RealRowsCount { get; set; }
        int VerbalCount { get; set; }

        /// <summary>
        /// Raised when VerbalCount changes, so the presenter can recheck it against capacity.
        /// </summary>
        event EventHandler OnVerbalCountChanged;


        // Форма проведения экзамена
        bool VideoControl { get; set; }
        RBD.Common.Enums.ExamForm ExamForm { get; set; }
        event EventHandler OnExamFormChanged;

        bool IsLab { get; set; }
        bool LockCode { set; }
        
        /// <summary>
        /// Separate lock flags: this one blocks code/direction edits, the next one blocks renaming,
        /// and IsPlanningBlocked carries its own message.
        /// </summary>
        bool IsAuditoriumLockedToChangeCodeDirection { get; set; }
        bool IsAuditoriumLockedToChangeName { set; }
        string PlanningBlockedMessage { get; set; }
        bool IsPlanningBlocked { get; set; }

        IList<AuditoryEntity> AuditoriumsList { get; set; }
        IList<AuditoryEntity> OldAuditoriums { get; set; }
        /// <summary>
        /// Disables the lab option and shows the given lock message.
        /// </summary>
        void IsLabDisable(string lockMessage);

        RBD.Common.Enums.ControlMode Mode { get; set; }
    }
}
