/*
 * Links imported place records to their auditoriums and to place rows already in the database,
 * then returns the linked set to the import source. The constructor loads the source's places.
 * BeforeLink, LinkItem, Corrections and AfterLink are overrides of LinkerBase. FillExists looks up
 * existing places by auditorium surrogate key: first for the auditoriums and places being
 * imported, then for keys that other imported records refer to. LinkItem resolves each auditorium
 * key once and shares the result with every place that has the same key.
 */
using System;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Domain.DtoQueries;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class PlacesLinker : LinkerBase<ImportEntity<PlacesDto>, PlacesDto, Guid>
    {
        public PlacesLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.Places);
        }

        /// <summary>
        /// Outside replace mode, _auditoriums_dict is reset to null before any item is linked.
        /// </summary>
        protected override void BeforeLink(System.Collections.Generic.HashSet<ImportEntity<PlacesDto>> items, bool replace)
        {
            if (!replace)
                _auditoriums_dict = null;
        }

        protected override void LinkItem(ImportEntity<PlacesDto> entity)
        {
            TryToAttachDbItem(ref entity);

            // A place with no database match gets a fresh Guid as its DTO id.
            if (entity.IsNew)
                entity.DtoId = Guid.NewGuid();

            // The lookup runs only while the auditorium is unset and not flagged broken. A place
            // whose key was already resolved through an earlier entity skips it.
            if (entity.Item.AuditoriumDto == null && !entity.Item.IsAuditoriumBroken)
            {
                var auditoriumKey = entity.Item.AuditoriumSurrogateKey;

                var auditoryIEnt = TryFindAuditory(ref entity, ref Auditoriums, entity.Item.DirtyAuditoriumsDto(), auditoriumKey.Station,
                    auditoriumKey.AuditoriumCode);

                if (auditoryIEnt != null)
                {
                    // Every place with the same auditorium key gets this auditorium and subscribes
                    // to its exclude and parent-processing events. For example, three places in
                    // one auditorium cause one lookup, not three.
                    foreach (var ent in Items.Where(c => c.Item.AuditoriumSurrogateKey.Equals(auditoriumKey)))
                    {
                        ent.Item.AuditoriumDto = auditoryIEnt.Item;
                        auditoryIEnt.Item.OnExclude += ent.ExcludeLeafs;
                        auditoryIEnt.OnProcessParents += ent.ProcessParents;
                    }
                }
                else
                    foreach (var place in Items.Where(c => c.Item.AuditoriumSurrogateKey.Equals(auditoriumKey)))
                        place.Item.IsAuditoriumBroken = true;

            }
            else
                if (entity.Item.IsAuditoriumBroken)
                {
                    entity.IsBroken = true;
                    entity.AddWarning("Не найдена обязательная связка - Аудитория");
                }
        }

        protected override void Corrections(ImportEntity<PlacesDto> entity)
        {
            base.Corrections(entity);
            // For TestingBelarus and FileSystem senders, a place that matched a database row and
            // whose auditorium is deleted keeps the database place type rather than the imported
            // one.
            if ((WizardSettings.Sender == ImportSenderType.TestingBelarus || WizardSettings.Sender == ImportSenderType.FileSystem) && 
                entity.DbItem != null && entity.Item.AuditoriumDto.IsDeleted)
            {
                entity.Item.PlaceType = entity.DbItem.PlaceType;
            }
        }

        protected override void AfterLink(System.Collections.Generic.HashSet<ImportEntity<PlacesDto>> items, bool replace)
        {
            // The linked set replaces Source.Places only in replace mode.
            if (replace)
                Source.Places = items.ToList();
        }

        public override void FillExists()
        {
            var keys = new System.Collections.Generic.HashSet<AuditoriumSurrogateKey>();
            // The key set is a HashSet, so an auditorium key shared by several auditoriums and
            // places is queried once. Forced entries, and places already linked, add no keys.
            keys.UnionWith(Source.Auditoriums.Where(c => !c.Forced).Select(c => c.Item.AuditoriumSurrogateKey));
            keys.UnionWith(Source.Places.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.AuditoriumSurrogateKey));

            var exists1 = new System.Collections.Generic.HashSet<PlacesDto>();
            exists1.UnionWith(new PlacesDtoQuery().FindAllBySurrogateKeys(keys.ToArray()));

            InsertExistentsInSource(exists1);

            var keysToCheck = new System.Collections.Generic.HashSet<AuditoriumSurrogateKey>();
            // Planning sources add keys only when AllowImportPlanning is set. Worker rows with a
            // null key are skipped.
            keysToCheck.UnionWith(Source.AuditoriumsSubjects.Select(c => c.Item.AuditoriumSurrogateKey));
            if (WizardSettings.AllowImportPlanning)
            {
                keysToCheck.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.AuditoriumSurrogateKey));
                keysToCheck.UnionWith(Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.AuditoriumSurrogateKey));
                keysToCheck.UnionWith(Source.StationExamAuditory.Select(c => c.Item.AuditoriumSurrogateKey));
                keysToCheck.UnionWith(Source.StationWorkerOnExam.Where(c => c.Item.AuditoriumSurrogateKey != null).Select(c => c.Item.AuditoriumSurrogateKey));
            }

            var keysKeys = new System.Collections.Generic.HashSet<AuditoriumSurrogateKey>();
            keysKeys.UnionWith(Items.Select(c => c.Item.AuditoriumSurrogateKey));
            // Keys already covered by Items are removed. For example, if {A, B} is checked and
            // Items already hold A, only B is queried.
            keysToCheck.ExceptWith(keysKeys);
            // An empty remainder skips the second database query.
            if (keysToCheck.Count > 0)
            {
                var exists2 = new System.Collections.Generic.HashSet<PlacesDto>();
                exists2.UnionWith(new PlacesDtoQuery().FindAllBySurrogateKeys(keysToCheck.ToArray()));
                InsertExistentsInSource(exists2, false, true);
            }
        }
    }
}
