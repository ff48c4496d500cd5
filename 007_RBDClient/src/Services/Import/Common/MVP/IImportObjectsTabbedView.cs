/*
 * View contract for a dialog with seven grids, one for each planning record code. For each code
 * the presenter pushes rows with a Set…Source method and columns with a Populate…Columns method.
 * Afterwards it reads the user's choices back from a Selections list and an Unselections list.
 * There are no events, so the presenter has to pull those fourteen lists itself.
 */
using System.Collections.Generic;

using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Controls;


namespace RBD.Client.Services.Import.Common.MVP
{
    public interface IImportObjectsTabbedView : IView
    {
        /// <summary>
        /// Params is set-only, so the view holds the only readable copy.
        /// </summary>
        ViewObjectsParamsEntity Params { set; }
        /// <summary>
        /// Ties this interface to the concrete ImportObjectsTabbedViewDialog class, whose nested
        /// TabPages enum names the pages to show or hide.
        /// </summary>
        void ShowHideTab(bool show, ImportObjectsTabbedViewDialog.TabPages page);
        void SetPEPSSource(IEnumerable<PEPSEntity> source);
        void SetPVEPSSource(IEnumerable<PVEPSEntity> source);
        void SetPEOSSource(IEnumerable<PEOSEntity> source);
        void SetSWOESource(IEnumerable<SWOEEntity> source);
        void SetSEASource(IEnumerable<SEAEntity> source);
        void SetSESource(IEnumerable<SEEntity> source);
        void SetEESource(IEnumerable<EEEntity> source);
        void PopulatePEPSColumns(List<GridColumnEntity> columns);
        void PopulatePVEPSColumns(List<GridColumnEntity> columns);
        void PopulatePEOSColumns(List<GridColumnEntity> columns);
        void PopulateSWOEColumns(List<GridColumnEntity> columns);
        void PopulateSEAColumns(List<GridColumnEntity> columns);
        void PopulateSEColumns(List<GridColumnEntity> columns);
        void PopulateEEColumns(List<GridColumnEntity> columns);
        /// <summary>
        /// These are Lists, so unlike the HashSets of IImportObjectsView they keep their order and
        /// can hold the same entity twice.
        /// </summary>
        List<PEPSEntity> PEPSSelections { get; }
        List<PVEPSEntity> PVEPSSelections { get; }
        List<PEOSEntity> PEOSSelections { get; }
        List<SWOEEntity> SWOESelections { get; }
        List<SEAEntity> SEASelections { get; }
        List<SEEntity> SESelections { get; }
        List<EEEntity> EESelections { get; }
        List<PVEPSEntity> PVEPSUnselections { get; }
        List<PEPSEntity> PEPSUnselections { get; }
        List<PEOSEntity> PEOSUnselections { get; }
        List<SWOEEntity> SWOEUnselections { get; }
        List<SEAEntity> SEAUnselections { get; }
        List<SEEntity> SEUnselections { get; }
        List<EEEntity> EEUnselections { get; }
    }
}
