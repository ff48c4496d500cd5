/*
 * Links imported records that place auditoriums into sealing bunches, as the class summary puts
 * it, to station, auditorium and auditorium-bunch records already in the import source. The
 * constructor loads the source's AuditoriumInBunch list only when OrlExamsExtensions.IsEnabled is
 * on. LinkItem runs per entity, AfterLink can write the linked set back into the source, and
 * FillExists pulls matching rows from the database for stations and exam dates that are still
 * unresolved.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using TORNETOR.Client.Dto;
    using RBD.Common.Enums;
    using RBD.Client.Extensions;
    using RBD.Client.Domain;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Domain.DtoQueries;

    /// <summary>
    /// Компоновщик данных для ввода информации на распределения аудиторий по пачкам запечатки
    /// </summary>
    public class AuditoriumInBunchLinker : LinkerBase<ImportEntity<AuditoriumInBunchDto>, AuditoriumInBunchDto, Guid>
    {
        #region Constructor

        /// <summary>
        /// Компоновщик данных для ввода информации на распределения аудиторий по пачкам запечатки
        /// </summary>
        /// <param name="source">источник данных</param>
        /// <param name="group">группа импорта</param>
        /// <param name="fillExists">заполнить данными из бд</param>
        public AuditoriumInBunchLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // When the flag is off, LinkerFill is not called here, so this linker starts with no
            // items from source.AuditoriumInBunch.
            if (OrlExamsExtensions.IsEnabled)
                LinkerFill(source.AuditoriumInBunch);
        }

        #endregion

        #region LinkItem

        /// <summary>
        /// Линковка
        /// </summary>
        /// <param name="entity">элемент</param>
        protected override void LinkItem(ImportEntity<AuditoriumInBunchDto> entity)
        {
            // The entity is passed by ref, so TryToAttachDbItem can replace it; the bindings below
            // then use whatever entity it leaves.
            TryToAttachDbItem(ref entity);
            // Each bind subscribes the entity's ProcessParents to the parent's OnProcessParents
            // event, so a parent raising that event calls into this entity.
            BindStations(entity, entity.Item, (item, station) => station.OnProcessParents += item.ProcessParents);
            BindAuditorium(entity, entity.Item, (item, station) => station.OnProcessParents += item.ProcessParents);
            BindAuditoriumBunch(entity, entity.Item, (item, station) => station.OnProcessParents += item.ProcessParents);
        }

        #endregion

        #region AfterLink

        /// <summary>
        /// После линковки
        /// </summary>
        /// <param name="items">сслинкованные объекты</param>
        /// <param name="replace">надо ли заменить предыдущие</param>
        protected override void AfterLink(HashSet<ImportEntity<AuditoriumInBunchDto>> items, bool replace)
        {
            // When replace is false, the source list is left as it was.
            if (replace)
                Source.AuditoriumInBunch = items.ToList();
        }

        #endregion

        #region FillExists

        /// <summary>
        /// Заполнить уже загруженные объекты в бд
        /// </summary>
        public override void FillExists()
        {
            // No database rows are loaded for event senders or when planning import is not
            // allowed.
            if (WizardSettings.Sender == ImportSenderType.Events || !WizardSettings.AllowImportPlanning)
                return;

            // Exam set is the exported exam ids minus the excluded planning ids; for example,
            // exported {1,2,3} with {2} excluded gives {1,3}.
            var exams = new HashSet<int>();
            exams.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
            exams.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);

            var dates = DatExams.FindAll(exams.ToArray()).Select(e => e.ExamDate).Distinct().ToArray();

            var linkedIds = new HashSet<Guid>();
            // Stations that already have a linked auditorium bunch are treated as covered and are
            // not queried again.
            linkedIds.UnionWith(Source.AuditoriumBunch.Where(c => c.Linked)
                .Select(c => c.Item.Station));

            var stationsToQuery = new HashSet<Guid>();
            // Only stations that are not forced, not cross-municipal and not covered are queried;
            // the HashSet drops duplicate station ids.
            stationsToQuery.UnionWith(Source.StationsExams.Where(c => !c.Forced)
                .Where(c => !linkedIds.Contains(c.Item.Station))
                .Where(c => !c.IsCrossmunitipal).Select(c => c.Item.Station));

            var items = AuditoriumInBunchDtoQuery.FindDtoAllByStations(stationsToQuery.ToArray(), dates);

            ExistsItems.UnionWith(items);

            // Existing rows are passed with the ExportPlanning setting, which governs how they are
            // inserted into the source.
            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportPlanning);
        }

        #endregion
    }
}
