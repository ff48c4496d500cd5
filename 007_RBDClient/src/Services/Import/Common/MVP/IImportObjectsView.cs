/*
 * View contract for one untyped grid of import objects. It reports cell clicks and exposes the
 * rows the user checked and unchecked.
 */
using System;
using System.Collections.Generic;

using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;


namespace RBD.Client.Services.Import.Common.MVP
{
    public interface IImportObjectsView: IView
    {
        void SetSource(IEnumerable<object> source);
        void PopulateColumns(List<GridColumnEntity> items);
        ViewObjectsParamsEntity Params { set; }

        /// <summary>
        /// HashSet membership relies on the rows' own Equals and GetHashCode, so two rows merge
        /// only if those methods treat them as equal.
        /// </summary>
        HashSet<object> Selections { get; }
        HashSet<object> Unselections { get; }

        event Action<object, string> OnCellClick;
    }
}
