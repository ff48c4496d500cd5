/*
 * View contract for choosing among duplicates. ChooseEntity rows arrive through SetSource and
 * column definitions through PopulateColumns, and the same three events as IGenericTabbedView
 * report user actions.
 */
using System;
using System.Collections.Generic;

using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;


namespace RBD.Client.Services.Import.Common.MVP
{
    public interface IImportDuplicatesView : IView
    {
        /// <summary>
        /// This Params can be read as well as written, unlike the set-only Params of the other
        /// import views.
        /// </summary>
        ViewObjectsParamsEntity Params { get; set; }
        void SetSource(IEnumerable<ChooseEntity> source);
        void PopulateColumns(List<GridColumnEntity> items);

        event Action<object, string> OnCellClick;
        event Action<Guid, Guid, bool> OnCheckRow;

        event Action OnSave;
    }
}
