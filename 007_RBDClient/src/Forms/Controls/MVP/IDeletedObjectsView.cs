/*
 * View of deleted objects for restoring: the presenter sets the type name, list, column captions,
 * code column visibility and whether restoring is allowed, and on OnRestoreSelection reads
 * Selection as a list of Guids.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IDeletedObjectsView : IViewSbor, ControlCommon.IShowMessage, IFilterControl, IControlMode, ITabPageControl
    {
        string ObjectTypeName { set; }
        IList<DeletedObjectEntity> DeletedObjectsList { set; }
        List<Guid> Selection { get; }
        event EventHandler OnRestoreSelection;
        string CodeColumnCaption { set; }
        bool CodeColumnVisible { set; }
        string NameColumnCaption { set; }
        string DataColumnCaption { set; }
        bool CanRestore { set; }
    }
}
