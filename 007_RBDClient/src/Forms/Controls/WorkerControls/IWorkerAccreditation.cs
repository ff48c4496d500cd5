/*
 * Contracts for editing worker accreditations. IWorkerAccreditation is one editor page that is
 * also the entity: it exposes its fields directly and raises events when a government is selected
 * and when the "other" flag changes. IWorkerAccreditationCard holds several such pages. The
 * presenter adds, selects and deletes pages and handles the cancel, save, delete and add events.
 */
#region

using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

#endregion

namespace RBD.Client.Forms.Controls.WorkerControls
{
    public interface IWorkerAccreditation : IView, IWorkerAccreditationEntity
    {
        event EventHandler OnGovernmentSelect;
        event EventHandler OnAccreditationAnotherChange;
        /// <summary>
        /// Settable flag that sits beside the AccreditationAnother flag the page inherits from the
        /// entity.
        /// </summary>
        bool CustomAccreditationName { get; set; }
    }

    public interface IWorkerAccreditationCard : IView, RBD.Common.Interfaces.IControlMode
    {
        IWorkerAccreditation Item { get; }
        event EventHandler OnCancel;
        event EventHandler OnSave;
        event EventHandler OnDelete;
        event EventHandler OnAdd;
        /// <summary>
        /// Takes a caption and returns the page it creates.
        /// </summary>
        IWorkerAccreditation AddItem(string caption);
        void SelectPage(IWorkerAccreditation item);
        void ClearTabPages();
        void DeletePage();
        IWorkerAccreditation CurrentItem { get; }
        int PageCount { get; }
    }

    /// <summary>
    /// Аккредитация работника
    /// </summary>
    public interface IWorkerAccreditationEntity
    {
        /// <summary>
        /// Guid identity of the accreditation record.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>Место назначения</summary>
        Guid? GovernmentId { get; set; }

        /// <summary>Аккредитация</summary>
        string AccreditationName { get; set; }

        /// <summary>Другое</summary>
        bool AccreditationAnother { get; set; }

        /// <summary>
        /// Раздел свойства
        /// </summary>
        bool IsFamily { get; set; }

        /// <summary>Номер документа</summary>
        string DocumentNumber { get; set; }

        /// <summary>Дата от</summary>
        DateTime? DateFrom { get; set; }

        /// <summary>Дата по</summary>
        DateTime? DateTo { get; set; }
    }
}
