/*
 * View contract for one participant's answer sheet set. It combines the R, AB and C sheet views
 * and adds each sheet's id and the set type.
 */
using System;
using RBD.Common.Enums;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IBlanksComplect : IView, ISheetRView, ISheetABView, ISheetCView
    {
        Guid ABSheetId { set;}
        Guid CSheetId { set;}
        Guid RSheetId { set;}
        SheetComplectType ComplectType { set; }

        string ParticipantName { set; }
        Guid   ParticipantId { set; }
    }
}
