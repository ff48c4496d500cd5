/*
 * Links imported expert-exam assignments to stored rows and to their experts. LinkItem tries to
 * attach a stored row and then binds the entity to its expert, so the expert's ProcessParents
 * handler runs when the entity raises OnProcessParents. AfterLink swaps the source list only on
 * replace. FillExists gathers stored rows from planning and for deleted experts, then merges both
 * sets into the source.
 */
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using GenericDto = TORNETOR.Client.Dto.ExpertsExamsDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Привязывает элементы к экзаменам эксперта
    /// </summary>
    public class ExpertsExamsLinker : LinkerBase<ImportEntity<GenericDto>, GenericDto, Guid>
    {
        #region Конструктор

        public ExpertsExamsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ExpertsExams);
        }

        #endregion

        // //////////////////////////////////////////////////////////////////////

        #region Инициализация

        protected override void LinkItem(ImportEntity<GenericDto> entity)
        {
            TryToAttachDbItem(ref entity);

            // BindExpert receives the event subscription as a callback that takes the entity and
            // its expert.
            BindExpert(entity, entity.Item, (item, expert) => item.OnProcessParents +=
                new ImportEntity<GenericDto>.ProcessParentsEventHandler(expert.ProcessParents));
        }

        protected override void AfterLink(HashSet<ImportEntity<GenericDto>> items, bool replace)
        {
            // When replace is false, the source list is left unchanged.
            if (replace)
                Source.ExpertsExams = items.ToList();
        }

        #endregion

        // //////////////////////////////////////////////////////////////////////

        #region Заполнение данных из базы

        /// <summary>
        /// Заполняет данные из базы
        /// </summary>
        public override void FillExists()
        {
            // Stored rows are added only for an VALNOREN key with the ValnorenParser sender; every other
            // case returns without adding anything.
            if (!Key.IsValnoren || WizardSettings.Sender != ImportSenderType.ValnorenParser ||
                WizardSettings.Sender == ImportSenderType.IpkParser)
                return;

            HashSet<GenericDto> existDtos = new HashSet<GenericDto>();

            HashSet<int> allExamsIds;
            HashSet<int> reservedExamsIds;

            if (WizardSettings.AllowImportPlanning)
            {
                HashSet<int> examsOnDatesIds;

                allExamsIds = new HashSet<int>();
                reservedExamsIds = new HashSet<int>();

                // Candidate exams are the exported ids minus the excluded planning ids. The exams
                // of visible, non-forced, unlinked entities are then added, even if they were
                // excluded, and the exams of linked entities are removed last. Example: exported
                // {1,2,3}, excluded {2}, an unlinked entity on 2 and a linked entity on 3 give
                // {1,3}, then {1,2,3}, then {1,2}.
                allExamsIds.UnionWith(Source.Sender.ExportSettings.ExportedExamsIds);
                allExamsIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);
                allExamsIds.UnionWith(Source.ExpertsExams.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked)
                    .Select(c => c.Item.Exam));

                reservedExamsIds.UnionWith(Source.ExpertsExams.Where(c => c.IsNotBrokenHidden && !c.Forced && c.Linked)
                    .Select(c => c.Item.Exam));

                allExamsIds.ExceptWith(reservedExamsIds);

                // Stored rows are fetched only if this returns any ids and the sender is not
                // Deboss. In that case rows for all source experts are fetched and kept where
                // their exam is in the set. With planning disabled, existDtos stays empty.
                examsOnDatesIds = GetExamsIdsOnAllDatesFromPlanning(allExamsIds);

                if (examsOnDatesIds.Count > 0)
                    if (WizardSettings.Sender != ImportSenderType.Deboss)
                        existDtos.UnionWith(
                            RbdExpertsExams.FindAllByExperts(Source.Experts.Select(c => c.DtoId)).Where(c => examsOnDatesIds.Contains(c.Exam)));
            }

            HashSet<GenericDto> existItemsDtos = new HashSet<GenericDto>();

            // Stored rows of experts marked IsAnyDeleted are collected in their own set, so
            // MergePlanningItemsInSource receives planning rows and deleted-expert rows
            // separately.
            IEnumerable<Guid> deletedExpertsIds = Source.Experts.Where(c => c.IsAnyDeleted).Select(c => c.DtoId);

            existItemsDtos.UnionWith(RbdExpertsExams.FindAllByExperts(deletedExpertsIds));

            MergePlanningItemsInSource(existDtos, existItemsDtos);
        }

        #endregion
    }
}
