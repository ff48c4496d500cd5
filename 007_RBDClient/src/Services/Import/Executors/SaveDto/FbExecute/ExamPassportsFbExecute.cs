/*
 * Writes exam passport import records to the working database. Records marked deleted, other than
 * those deleted through a parent, are removed by ParticipantsExamsPropertyId in one Delete call.
 * Every other record that is not permanently deleted is then fetched or created through GetItem,
 * filled and saved.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteAbstract;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;

#endregion

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    /// <summary>
    /// Класс с реализацияей метода удаления сведений об изготовлении паспортов из рабочей базы
    /// </summary>
    public class ExamPassportsFbExecute : ExamPassportsExecute
    {
        /// <summary>
        /// Выполнение
        /// </summary>
        /// <param name="items">Данные</param>
        protected override void Execute(IEnumerable<ImportEntity<ExamPassportDto>> items)
        {
            // Deletion runs before the save loop, and records flagged IsDeletedByParent are left
            // out of this call.
            Delete(items.Where(x => x.IsDeleted && !x.IsDeletedByParent).Select(x => x.Item.ParticipantsExamsPropertyId));

            foreach (var dtoItem in items.Where(x => !x.IsDeleted && !x.IsDeletedPermanently))
            {
                // The progress counter moves once per saved record; deletions do not count.
                CurrentProccess += 1;

                var item = GetItem(dtoItem.Item.ParticipantsExamsPropertyId);

                item.ParticipantExam = ActiveRecordBase<RbdParticipantsExams>.Find(dtoItem.Item.ParticipantExamId);
                // A missing print date is stored as DateTime.MinValue instead of null.
                item.ExamPassLastPrintDate = dtoItem.Item.ExamPassLastPrintDate ?? DateTime.MinValue;
                item.ExamPassStatus = dtoItem.Item.ExamPassStatus;

                SaveItem(dtoItem.IsNew, item);
                // Copies the saved entity's key back to the DTO after SaveItem.
                dtoItem.Item.ParticipantsExamsPropertyId = item.ParticipantsExamsPropertyId;
            }
        }
    }
}
