/*
 * View contract for choosing exams: PlanningExamsEntity rows go in, and Selections and
 * Unselections come out. OnChoose passes a whole set of ints with one flag, so one event can mark
 * many rows. HideChooseColumn takes a flag here.
 */
using System;
using System.Collections.Generic;

using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IPlanningSelectExamsStep : IView
    {
        void SetSource(IEnumerable<PlanningExamsEntity> source);
        void PopulateColumns(List<GridColumnEntity> items);

        event Action<Object, string> OnCellClick;
        event Action<HashSet<int>, bool> OnChoose;

        void HideChooseColumn(bool hide);

        List<PlanningExamsEntity> Selections { get; }
        List<PlanningExamsEntity> Unselections { get; }
    }
}
