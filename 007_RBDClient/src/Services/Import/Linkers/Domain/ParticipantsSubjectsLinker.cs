/*
 * Matches imported participant-subject records against records already in the database. The
 * constructor hands the source's participant-subject list to the base filler. LinkItem attaches a
 * database match and binds the record to its participant, and AfterLink can replace the source
 * list with the linked set. FillExists preloads existing database rows for local matching and
 * inserts them into the shared import source.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Entities.ImportEntities;
    using DataSource;

    using TORNETOR.Client.Dto;

    using Base;

    using RBD.Client.Domain;
    using RBD.Client.Extensions;

    using RBD.Common.Enums;

    /// <summary>
    /// Связывание предметов участников
    /// </summary>
    public class ParticipantsSubjectsLinker : LinkerBase<ImportEntity<ParticipantsSubjectDto>, ParticipantsSubjectDto, Guid>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParticipantsSubjectsLinker"/> class.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="group">
        /// Набор проверок для сопоставления
        /// </param>
        /// <param name="fillExists">
        /// Заполнять существующие в базе объекты для локального сопоставления 
        /// </param>
        public ParticipantsSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsSubjects);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Link item
        /// </summary>
        /// <param name="entity">Link item</param>
        protected override void LinkItem(ImportEntity<ParticipantsSubjectDto> entity)
        {
            // Attach runs first and takes the entity by ref, so the participant binding below uses
            // whatever entity the attach leaves in place.
            this.TryToAttachDbItem(ref entity);
            this.BindParticipants(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
        }

        /// <summary>
        /// After link action
        /// </summary>
        /// <param name="items">
        /// The items.
        /// </param>
        /// <param name="replace">
        /// The replace.
        /// </param>
        protected override void AfterLink(HashSet<ImportEntity<ParticipantsSubjectDto>> items, bool replace)
        {
            // Without replace, the source list keeps its current contents.
            if (replace)
            {
                Source.ParticipantsSubjects = items.ToList();
            }
        }

        /// <summary>
        /// Fill exists
        /// </summary>
        public override void FillExists()
        {
            // Imports from the Smev sender types get no preloading of existing rows.
            if (WizardSettings.Sender == ImportSenderType.Smev || WizardSettings.Sender == ImportSenderType.SmevRequest)
            {
                return;
            }

            var participantsIds = new HashSet<Guid>();
            var schoolIds = new HashSet<Guid>();
            var linkedIds = new HashSet<Guid>();

            // Participants that already have a linked subject are left out of both the participant
            // and the school lookups below.
            linkedIds.UnionWith(
                Source.ParticipantsSubjects.Where(c => c.Linked).Select(c => c.Item.Participant));

            participantsIds.UnionWith(
                Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));

            // Unlinked, unforced subject records add their own participant ids, which may cover
            // participants absent from the participant list.
            participantsIds.UnionWith(
                Source.ParticipantsSubjects.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));

            schoolIds.UnionWith(
                Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));

            // With 900 ids, rows for the collected schools are loaded and filtered to those
            // participants, and only ids with no row found there go to the per-participant query
            // below. With 800 or fewer, every id goes to that query.
            if (participantsIds.Count > 800)
            {
                ExistsItems.UnionWith(
                    RbdParticipantsSubject.FindAllBySchools(schoolIds.ToArray())
                        .Where(c => participantsIds.Contains(c.Participant)));
            }

            var foundIds = new HashSet<Guid>();
            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));

            // The filter is lazy and runs when passed to FindDtoAllByParticipants, after foundIds
            // is fully built.
            var notFoundIds = participantsIds.Where(c => !foundIds.Contains(c));
            
            ExistsItems.UnionWith(RbdParticipantsSubject.FindDtoAllByParticipants(notFoundIds));

            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportParticipants);
        }

        #endregion
    }
}
