/*
 * Declares two contracts: a holiday card view that raises cancel, save, delete and add events and
 * manages IWorkerHolidays pages, and a holiday record holding an Id, optional start and end dates
 * and a description.
 */
#region

using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Forms.Dialogs.MVP;

#endregion

namespace RBD.Client.Forms.Controls.WorkerControls
{
    /// <summary>
    /// Holiday card. It adds, selects and returns IWorkerHolidays pages.
    /// </summary>
    public interface IWorkerHolidaysCard : IView, RBD.Common.Interfaces.IControlMode
    {
        IWorkerHolidays Item { get; }
        event EventHandler OnCancel;
        event EventHandler OnSave;
        event EventHandler OnDelete;
        event EventHandler OnAdd;
        /// <summary>
        /// Takes a caption for a new page and returns an IWorkerHolidays for it.
        /// </summary>
        IWorkerHolidays AddItem(string caption);
        void SelectPage(IWorkerHolidays item);
        void ClearTabPages();
        void DeletePage();
        IWorkerHolidays CurrentItem { get; }
        int PageCount { get; }
    }

    /// <summary>
    /// Лично на каникулах
    /// </summary>
    public interface IWorkerHolidaysEntity
    {
        Guid Id { get; set; }

        /// <summary>Дата от</summary>
        DateTime? DateFrom { get; set; }

        /// <summary>Дата по</summary>
        DateTime? DateTo { get; set; }

        /// <summary>Описание</summary>
        string Description { get; set; }
    }
}
