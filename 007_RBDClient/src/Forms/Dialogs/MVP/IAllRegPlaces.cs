/*
 * View contract for a participant's school list with one priority school. The presenter toggles
 * add/delete and priority editing, and handles the add, delete and save events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IAllRegPlaces : IView
    {
        List<AllRegPlaceEntity> Schools { get; set; }
        bool AllowAddDel { set; }
        bool AllowChangePrioritySchool { set; }
        Guid PrioritySchoolId { get; set; }

        void RefreshData();

        event EventHandler OnAdd;
        event EventHandler OnDel;
        event EventHandler OnSave;
    }
}
