using System;
using System.Linq;
using System.Collections.Generic;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain.DtoQueries;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линкер для сущностей ParticipantDocumentsDto
    /// </summary>
    public class ParticipantDocumentsLinker : LinkerBase<ImportEntity<ParticipantDocumentsDto>, ParticipantDocumentsDto, Guid>
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="source">Источник данных импорта</param>
        /// <param name="group">группа импорта</param>
        /// <param name="fillExists">Необходимо ли сразу заполнять существующие</param>
        public ParticipantDocumentsLinker(ImportDataSource source, ImportGroup group, bool fillExists): base(source, group, fillExists)
        {
            // присоединяем коллекции экземпляров ParticipantDocumentsDto из источника данных импорта к линкеру
            // для организации совместной работы коллекций через ссылочные типы
            LinkerFill(source.ParticipantDocuments);
        }
        #endregion

        #region Переопределенные методы LinkerBase

        /// <summary>
        /// Links one imported document: it first tries to match it to a stored record, then
        /// subscribes it to its participant's parent processing.
        /// </summary>
        protected override void LinkItem(ImportEntity<ParticipantDocumentsDto> entity)
        {
            // Passed by ref, so the entity may come back with the stored record attached.
            TryToAttachDbItem(ref entity);

            // Each participant bound to this document raises OnProcessParents into the document's
            // ProcessParents handler, so parent changes reach the document.
            BindParticipants(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
        }

        /// <summary>
        /// The whole linked set is written back to the import source regardless of the items and
        /// replace arguments.
        /// </summary>
        protected override void AfterLink(HashSet<ImportEntity<ParticipantDocumentsDto>> items, bool replace)
        {
            Source.ParticipantDocuments = Items.ToList();
        }

        /// <summary>
        /// Заполняем коллекцию существующих записей
        /// </summary>
        public override void FillExists()
        {
            // уже загружены все
            if(WizardSettings.Sender == ImportSenderType.Fss) 
                return;

            // Participants whose documents must be looked up in the database; a HashSet keeps each
            // id once.
            var participantsIds = new HashSet<Guid>();
            var schoolIds = new HashSet<Guid>();
            var linkedIds = new HashSet<Guid>();

            // если есть связанные сущности - то для каждого идентификатора связанной сущности запросим существующие сущности из БД
            linkedIds.UnionWith(Source.ParticipantDocuments.Where(c => c.Linked).Select(c => c.Item.Participant));

            // если есть связанные записи участников - то запросим данные участников
            participantsIds.UnionWith(Source.Participants.Where(c => !c.Forced  && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));

            // для элементов, которых не нужно формировать - проверяем существование в БД
            participantsIds.UnionWith(Source.ParticipantDocuments.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));

            // Schools of the participants being looked up, used by the bulk query below.
            schoolIds.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));

            // Above 800 participants, documents are fetched once by school and filtered in memory
            // rather than queried by participant id. For example, 1200 participants from 5 schools
            // give one query by 5 school ids.
            if(participantsIds.Count > 800)
                ExistsItems.UnionWith(new ParticipantDocumentsDtoQuery().FindAll(schoolIds, FindType.BySchoolId).Where(c => participantsIds.Contains(c.DtoID)));

            // Participants whose documents are already loaded, so the per-participant query below
            // skips them.
            var foundIds = new HashSet<Guid>();

            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));
            
            // Lazy sequence over participants not yet covered; it is enumerated by the query,
            // after foundIds is complete.
            var queryIds = participantsIds.Where(c => !foundIds.Contains(c));

            // At 800 or fewer ids this queries every participant; above 800 only those left out by
            // the school query.
            ExistsItems.UnionWith(new ParticipantDocumentsDtoQuery().FindAll(queryIds, FindType.ByParticipant));

            // Existing documents are put into the source, with the sender's participant export
            // setting passed along.
            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportParticipants);
        }

        #endregion
    }
}
