/*
 * Shows a modal form listing imported planning objects in seven categories (PEPS, PVEPS, PEOS,
 * SWOE, SEA, SE, EE) and reports which rows the user selected or left unselected. ShowDialog
 * stores the source, optionally filtered to non-hidden objects, and then opens the form. The
 * view's Load handler reads that stored source to build each grid's columns and bind its data, so
 * ShowDialog must set the source before the form appears. Each selection property reads the view's
 * current rows and turns their Ids into a fresh Guid set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource;
using System.Windows.Forms;

namespace RBD.Client.Services.Import.Common.MVP
{
    /// <summary>
    /// Презентер просмотра импортированных объектов
    /// </summary>
    public class ImportTabbedViewPresenter : Presenter<IImportObjectsTabbedView, Form>
    {
        /// <summary>
        /// Источник объектов
        /// </summary>
        PlanningSource _source;

        /// <summary>
        /// Выделенные ПЭПСы
        /// </summary>
        public HashSet<Guid> PEPSSelections
        {
            get
            {
                // A new set is built on every read, so callers can change the result without
                // touching the view's own collections.
                var selections = new HashSet<Guid>();

                // Each selected row's Id is cast to Guid, and UnionWith drops repeated Ids, so two
                // rows with the same Id count once.
                selections.UnionWith(from c in View.PEPSSelections select
                                     (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные ПЭПСы
        /// </summary>
        public HashSet<Guid> PEPSUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                // This reads the rows the view reports as unselected, so the two properties can be
                // compared to decide which objects to keep.
                unSelections.UnionWith(from c in View.PEPSUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }

        /// <summary>
        /// Выделенные ПВЭПСы
        /// </summary>
        public HashSet<Guid> PVEPSSelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                // Built the same way as PEPSSelections, but from the view's PVEPS rows.
                selections.UnionWith(from c in View.PVEPSSelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные ПВЭПСы
        /// </summary>
        public HashSet<Guid> PVEPSUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.PVEPSUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }
        /// <summary>
        /// Выделенные ПЭОСы
        /// </summary>
        public HashSet<Guid> PEOSSelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                // The PEOS grid always gets data in View_Load, so this set can be non-empty in
                // every mode.
                selections.UnionWith(from c in View.PEOSSelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные ПЭОСы
        /// </summary>
        public HashSet<Guid> PEOSUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.PEOSUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }
        /// <summary>
        /// Выделенные СРВЭ
        /// </summary>
        public HashSet<Guid> SWOESelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                // When IsSchool is true, View_Load binds a null source to the SWOE grid, so this
                // set depends on what the view returns for an unbound grid.
                selections.UnionWith(from c in View.SWOESelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные СРВЭ
        /// </summary>
        public HashSet<Guid> SWOEUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.SWOEUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }
        /// <summary>
        /// Выделенные плоскости проведения
        /// </summary>
        public HashSet<Guid> SEASelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                // This reads the view's SEA rows, which have the same IsSchool condition as SWOE.
                selections.UnionWith(from c in View.SEASelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные плоскости проведения
        /// </summary>
        public HashSet<Guid> SEAUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.SEAUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }

        /// <summary>
        /// Выделенные СЭПЫ
        /// </summary>
        public HashSet<Guid> SESelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                selections.UnionWith(from c in View.SESelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные СЭПЫ
        /// </summary>
        public HashSet<Guid> SEUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.SEUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }

        /// <summary>
        /// Выделенные ЭЭ
        /// </summary>
        public HashSet<Guid> EESelections
        {
            get
            {
                var selections = new HashSet<Guid>();

                // EE rows are bound unconditionally in View_Load, just like PEOS and SE.
                selections.UnionWith(from c in View.EESelections
                                     select (Guid)c.Id);

                return selections;
            }
        }

        /// <summary>
        /// Невыделенные ЭЭ
        /// </summary>
        public HashSet<Guid> EEUnselections
        {
            get
            {
                var unSelections = new HashSet<Guid>();

                unSelections.UnionWith(from c in View.EEUnselections
                                       select (Guid)c.Id);

                return unSelections;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ImportTabbedViewPresenter(Type form) : base(form)
        {
            // The Load handler is attached once in the constructor and reads _source, so the form
            // must not be shown before ShowDialog assigns it.
            View.Load += View_Load;
        }
        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="source">Источник объектов</param>
        /// <param name="parms">Параметры отображения</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(PlanningSource source, ViewObjectsParamsEntity parms)
        {
            // This passes showHidden as true, so the source is used as given, with no filtering.
            return ShowDialog(source, parms, true);
        }

        /// <summary>
        /// Показать окно
        /// </summary>
        /// <param name="source">Источник объектов</param>
        /// <param name="parms">Параметры отображения</param>
        /// <param name="showHidden">Показывать скрытые объекты</param>
        /// <returns>результат</returns>
        public DialogResult ShowDialog(PlanningSource source, ViewObjectsParamsEntity parms, bool showHidden)
        {
            // The caller's source is stored first, so with showHidden true the grids show exactly
            // what was passed in.
            _source = source;
            // The parameters are handed to the view before the form is shown, so they are already
            // set when Load runs.
            View.Params = parms;

            // When hidden objects are excluded, _source is replaced by GetPlanningSource's result
            // for a predicate that keeps only objects whose IsHidden is false.
            if (!showHidden)
                _source = _source.GetPlanningSource(c => !c.IsHidden);

            // This shows the form modally and returns its DialogResult once it closes. After that,
            // the selection properties can read the user's choices.
            return CurrentView.ShowDialog();
        }

        private void View_Load(object sender, EventArgs e)
        {
            // Columns are built for all seven grids in every mode, even the ones that may later
            // get a null data source.
            View.PopulatePEPSColumns(
                GridColumnsBuilder.BuildGridColumns(_source.PEPS));

            View.PopulatePVEPSColumns(
                GridColumnsBuilder.BuildGridColumns(_source.PVEPS));

            View.PopulatePEOSColumns(
                GridColumnsBuilder.BuildGridColumns(_source.PEOS));

            View.PopulateSWOEColumns(
                GridColumnsBuilder.BuildGridColumns(_source.SWOE));

            View.PopulateSEAColumns(
                GridColumnsBuilder.BuildGridColumns(_source.SEA));

            View.PopulateSEColumns(
                GridColumnsBuilder.BuildGridColumns(_source.SE));

            View.PopulateEEColumns(
                GridColumnsBuilder.BuildGridColumns(_source.EE));

            // When ServicesPresenter.Key.IsSchool is true, this grid and the PVEPS, SWOE and SEA
            // grids get null instead of data. For example, in that mode only PEOS, SE and EE are
            // filled.
            View.SetPEPSSource(!ServicesPresenter.Key.IsSchool ? GridColumnsBuilder.GetDataSource(_source.PEPS) : null);
            View.SetPVEPSSource(!ServicesPresenter.Key.IsSchool ? GridColumnsBuilder.GetDataSource(_source.PVEPS) : null);
            // PEOS, SE and EE are bound without checking IsSchool, so they always show their
            // objects from _source.
            View.SetPEOSSource(GridColumnsBuilder.GetDataSource(_source.PEOS));
            View.SetSWOESource(!ServicesPresenter.Key.IsSchool ? GridColumnsBuilder.GetDataSource(_source.SWOE) : null);
            View.SetSEASource(!ServicesPresenter.Key.IsSchool ? GridColumnsBuilder.GetDataSource(_source.SEA) : null);
            View.SetSESource(GridColumnsBuilder.GetDataSource(_source.SE));
            View.SetEESource(GridColumnsBuilder.GetDataSource(_source.EE));
        }
    }
}
