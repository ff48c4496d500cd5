/*
 * View contract for the file selection step. Rows of any type go in through the generic
 * SetSborSource together with their columns, and each pick comes back through OnChoose as an
 * untyped row with a flag.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IFilesSelectorStep : IView
    {
        void SetSborSource<T>(IEnumerable<T> source);
        void PopulateSborColumns(List<GridColumnEntity> items);
        event Action<ChooseEntity, string> OnCellClick;
        event Action<Object, bool> OnChoose;
        void HideChooseColumn();

    }
}
