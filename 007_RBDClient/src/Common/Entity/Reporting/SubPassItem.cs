/*
 * Bundles a toolbar action, its display name and its event handler as public fields.
 */
using RBD.Common.Enums;
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SubPassItem
    {
        public ContentToolbarActions Action;
        public String ActionName;
        public EventHandler ActionHandler;
    }
}
