using System;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.MVP
{
    /// <summary>
    /// Represents a strictly typed view in the Model-View-Presenter pattern.
    /// </summary>
    public interface IViewSbor : IView, IControlMode, IShowMessage, IFilterControl, ITabPageControl
    {
        /// <summary>
        /// Rights flags, set from permission and lock checks, that decide which actions the view
        /// offers.
        /// </summary>
        bool AllowView { get; set; }
        bool AllowCreate { get; set; }
        bool AllowDelete { get; set; }
        bool AllowUpdate { get; set; }
        /// <summary>
        /// Allows editing every field except the code.
        /// </summary>
        bool AllowUpdateExceptCode { get; set; }

        //событие добавления объекта
        event EventHandler OnAdd;
        //событие редактирования объекта
        event EventHandler OnEdit;
        //событие сохранения объекта
        event EventHandler OnSave;
        //Событие удаления  объекта
        event EventHandler OnDelete;
        //Событие отмены редактирования  объекта
        event EventHandler OnCancel;
        //событие - выбор строки грида
        event EventHandler OnSelectedRowChange;
        //событие после потери фокуса для строки
        event EventHandler<ResultEventArgs> OnRowFocusLost;

        /// <summary>
        /// Adds an entity row to the grid of this view.
        /// </summary>
        void AddNewRow<T>( T row ) where T : IGuidKey;

        //полученить объект - отображаемый в таблице грида
        object SelectedObject { get; }

        void DeleteFocusedRow();

        void CancelEdit();

        Boolean IsRowSelected { get; }

        /// <summary>
        /// Moves focus back to the row focused before the last change, for example after a refused
        /// edit.
        /// </summary>
        void ReturnPreviousFocusedRow();

        /// <summary>
        /// Applies the current locks to the rows and actions of this view.
        /// </summary>
        void ApplyLocks();

        /// <summary>
        /// Предупреждать о изменении при множественном выделении и переходе к другой записи
        /// </summary>
        bool MassControl { get; }

        /// <summary>
        /// Sets the view up once it is built.
        /// </summary>
        void Initialize();
    }
}
