/*
 * View contract for a tabbed grid built from an ImportDataSource. The presenter supplies Params
 * and passes the source to BuildInterface, and it learns about cell clicks, row check changes and
 * saves through the three events.
 */
using System;

using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource;


namespace RBD.Client.Services.Import.Common.MVP
{
    public interface IGenericTabbedView : IView
    {
        GenericViewParams Params { get; set; }
        void BuildInterface(ImportDataSource source);
        event Action<object, string> OnCellClick;
        event Action<Guid, Guid, bool> OnCheckRow;
        event Action OnSave;
    }
}
