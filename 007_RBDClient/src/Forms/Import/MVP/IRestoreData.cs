/*
 * View contract for backup entries: the presenter binds the list, and the view asks to delete
 * several entries or restore from one.
 */
using TORNETOR.Client.Common;
using TORNETOR.Client.Dto;
using RBD.Client.Common;
using RBD.Client.MVP;
using RBD.Common.EventArgs;
using System;

namespace RBD.Client.Forms.Import.MVP
{
    public interface IRestoreData : IView
    {
        event EventHandler<CustomEventArgs<int[]>> DeleteItem;

        event EventHandler<CustomEventArgs<int>> RestoreFromItem;

        RbdBinding<RestoreDataEntity> BackUpItems { set; }
    }
}
