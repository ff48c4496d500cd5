/*
 * View contract for the object type grid. The presenter binds ImportTypeEntity rows and columns
 * and reads CheckedData. It hears about cell clicks tagged with an ImportObjectCategory, single
 * choices keyed by string, and select-all toggles.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;

using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IObjectsSelectorStep : IView
    {
        /// <summary>
        /// EnableDisable is a method, while SelectionsDisabled is a separate readable and writable
        /// property.
        /// </summary>
        void EnableDisable(bool enabled);
        bool SelectionsDisabled { get; set; }
        List<ImportTypeEntity> CheckedData { get; }
        void SetDataSource(IEnumerable<ImportTypeEntity> source);
        void PopulateColumns(List<GridColumnEntity> items);
        event Action<ImportTypeEntity, ImportObjectCategory> OnCellClick;
        event Action<string, bool> OnChoose;
        event Action<bool> OnSelectAll;
    }
}
