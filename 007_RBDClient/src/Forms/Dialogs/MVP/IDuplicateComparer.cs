/*
 * View contract that shows duplicate items under a title and raises Save.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IDuplicateComparer: IView
    {
        string Title{set;}
        List<DuplicateItem> Items{get;set;}

        event EventHandler Save;
    }
}
