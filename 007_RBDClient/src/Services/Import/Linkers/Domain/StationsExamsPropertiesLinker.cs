/*
 * Links imported station-exam property DTOs, and FillExists loads the stored properties for the
 * (station, exam) pairs the import touches. FillExists gathers pairs from the source's
 * StationsExams and StationsExamsProperties, queries stored properties by station id, drops those
 * whose pair is not gathered, and inserts the rest into the source. LinkItem attaches each entity
 * to a database item and binds it to its station exam and stations. AfterLink then replaces the
 * source's property list with the linked items.
 */
using System;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using TORNETOR.Client.Dto;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Extensions;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Services.Import.Linkers.Base;


namespace RBD.Client.Services.Import.Linkers.Domain
{
    using NHibernate.Linq;
    using RBD.Client.Common.Entity;

    public class StationsExamsPropertiesLinker : LinkerBase<ImportEntity<StationsExamsPropertiesDto>, StationsExamsPropertiesDto, Guid>
    {
        #region Constructors

        public StationsExamsPropertiesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.StationsExamsProperties);
        }

        #endregion

        #region Public methods

        public override void FillExists()
        {
            // When importing into the client, no stored properties are loaded.
            if (WizardSettings.Sender == ImportSenderType.ImportInClient) return;
            HashSet<Tuple<Guid, int>> stationsExams = new HashSet<Tuple<Guid, int>>();
            HashSet<Tuple<Guid, int>> linkedIds = new HashSet<Tuple<Guid, int>>();
            // First collects the pairs that already have a linked property, so that station exams
            // with those pairs are left out next.
            linkedIds.UnionWith(
                    from c in Source.StationsExamsProperties
                    where c.Linked
                    select new Tuple<Guid, int>
                                {
                                    First = c.Item.Station, 
                                    Second = c.Item.Exam
                                }
                );
            // Adds non-forced station exams whose pair has no linked property.
            stationsExams.UnionWith(
                    from c in Source.StationsExams
                    where !c.Forced && !linkedIds.Contains(new Tuple<Guid, int>
                                {
                                    First = c.Item.Station,
                                    Second = c.Item.Exam
                                })
                    select new Tuple<Guid, int>
                                {
                                    First = c.Item.Station,
                                    Second = c.Item.Exam
                                }
                );
            // linkedIds is reused here to hold the pairs of non-forced properties that are not
            // linked.
            linkedIds = new HashSet<Tuple<Guid, int>>(
                    from c in Source.StationsExamsProperties
                    where !c.Forced && !c.Linked
                    select new Tuple<Guid, int>
                                {
                                    First = c.Item.Station,
                                    Second = c.Item.Exam
                                }
            );
            // Adds non-forced station exams matching one of those unlinked pairs, comparing
            // station and exam field by field.
            stationsExams.UnionWith(
                from c in Source.StationsExams
                where !c.Forced && linkedIds.Any(
                    x => x.First == c.Item.Station && x.Second == c.Item.Exam)
                select new Tuple<Guid, int>
                {
                    First = c.Item.Station,
                    Second = c.Item.Exam
                });

            // The unlinked, non-forced property pairs are added as well, even when no station exam
            // carries them.
            stationsExams.UnionWith(
                from c in Source.StationsExamsProperties
                where !c.Forced && !c.Linked
                select new Tuple<Guid, int>
                {
                    First = c.Item.Station,
                    Second = c.Item.Exam
                });
            HashSet<StationsExamsPropertiesDto> existentsStationsExamsProperties = new HashSet<StationsExamsPropertiesDto>();
            // The query filters by station only, so it can return properties for exams outside the
            // gathered pairs.
            Guid[] stationIds = stationsExams.Select(x => x.First).ToArray();
            existentsStationsExamsProperties.UnionWith(
                    new StationsExamsPropertiesDtoQuery().FindAll(stationIds, FindType.ByStationId)
            );
            // Example: with pairs {(S1,5)}, a stored property (S1,6) found through station S1
            // matches no pair on both station and exam, so it is removed and only (S1,5) stays.
            existentsStationsExamsProperties.RemoveWhere(x => !stationsExams.Any(y => x.Station == y.First && y.Second == x.Exam));

            // Only the Planning sender passes false here; every other sender passes true.
            bool isExternal = WizardSettings.Sender != ImportSenderType.Planning;

            InsertExistentsInSource(existentsStationsExamsProperties, isExternal);
        }

        private HashSet<int> GetExamsIds()
        {
            return WizardSettings.ImportPlanningExamsIds;

        }

        protected override void LinkItem(ImportEntity<StationsExamsPropertiesDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // Subscribes the entity's OnProcessParents to the bound station exam's ProcessParents,
            // so that handler runs whenever the event is raised.
            BindStationExam(entity, entity.Item, (item, se) => item.OnProcessParents += se.ProcessParents);
            // The station binding gets an empty callback, so nothing further happens once a
            // station is bound.
            BindStations(entity, entity.Item, (item, station) => { });
        }

        protected override void AfterLink(HashSet<ImportEntity<StationsExamsPropertiesDto>> items, bool replace)
        {
            // The new list follows the HashSet's enumeration order, not the source's original
            // order.
            Source.StationsExamsProperties = items.ToList();
        }

        #endregion
    }
}
