/*
 * Saves imported participant records in ordered passes: first the records with no
 * ParticipantDouble reference, then those that have one. A referencing record whose target is not
 * found through RbdParticipants.Exists is set aside and retried, because a record saved in an
 * earlier pass can make that reference resolvable. UpdateDuplicates runs on the full item set
 * after all passes. CurrentProccess is raised for each processed record and lowered again for each
 * deferred one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Import.Executors.SaveDto.FbExecute
{
    using ExecuteAbstract;
    using Common.Entities.ImportEntities;
    using Domain;
    using Domain.Base;
    using TORNETOR.Client.Dto;

    /// <summary>
    /// Испоруке пријава за полагање ИСПИТА из VALNOREN у FBC сервер. Пошиљка може бити делимична или обухватати комплетан скуп працијентних података
    /// </summary>
    public class ParticipantsFbExecute : ParticipantsExecute
    {
        /// <summary>
        /// Records without a reference are saved first so that references pointing at them can
        /// resolve in the later passes.
        /// </summary>
        protected override void Execute(IEnumerable<ImportParticipantEntity> items)
        {
            //Прво се сачуавају сви који нису дуплирани.
            SaveParticipants(items, x => x.Item.ParticipantDouble == null);

            //Да се провери да има ли дуплираних па да се сачуају и њих.
            const int max_try = 5;
            var loadAgain = SaveParticipants(items, x => x.Item.ParticipantDouble != null);
            var usedTry = 0;

            // Stops once a pass defers nothing or after five retries. For example, if record X
            // refers to Y and X comes before Y in a pass, X is deferred and Y is saved, so X is
            // saved on the first retry.
            while (loadAgain.Count > 0 && usedTry < max_try)
            {
                // сад су има шансе да се нађе његова базна пријава
                loadAgain = SaveParticipants(loadAgain, x => x.Item.ParticipantDouble != null);
                usedTry++;
            }

            UpdateDuplicates(items);
        }



        /// <summary>
        /// Returns the records deferred in this pass. A pass filters by the predicate and orders by
        /// DeleteType.
        /// </summary>
        private HashSet<ImportParticipantEntity> SaveParticipants(IEnumerable<ImportParticipantEntity> items, Func<ImportParticipantEntity, bool> expression)
        {
            var loadAgain = new HashSet<ImportParticipantEntity>();

            foreach (var i in items.Where(expression).OrderBy(x => x.Item.DeleteType))
            {
                CurrentProccess++;
                var item = GetItem(i.Item);
                

                item.ParticipantCode = i.Item.ParticipantCode;
                item.Fio.Surname = i.Item.Surname;
                item.Fio.Name = i.Item.Name;
                item.Fio.SecondName = i.Item.SecondName;

                item.Document.DocumentSeries = i.Item.DocumentSeries;
                item.Document.DocumentNumber = i.Item.DocumentNumber;
                item.Document.DocumentType = RbdcDocumentTypes.Find(i.Item.DocumentTypeCode);

                item.Sex = i.Item.Sex;
                item.Gia = i.Item.Gia;
                item.GiaAccept = i.Item.GiaAccept;
                // A missing PClass stays null.
                item.PClass = i.Item.PClass == null ? null : i.Item.PClass.ToUpper();
                item.BirthDay = i.Item.BirthDay;
                item.DeleteType = i.Item.DeleteType;

                item.LimitPotencial = i.Item.LimitPotencial;

                // The reference is set only when Exists finds the target; otherwise it stays null,
                // and the check below defers the record.
                item.ParticipantDouble = i.Item.ParticipantDouble == null
                ? null
                : RbdParticipants.Exists(i.Item.ParticipantDouble.Value)
                ? RbdParticipants.Find(i.Item.ParticipantDouble.Value)
                : null;

                // A deferred record never reaches SaveItem, and the decrement cancels the earlier
                // increment so the record is counted only once it is saved.
                if (i.Item.ParticipantDouble != null && item.ParticipantDouble == null)
                {
                    CurrentProccess--;
                    loadAgain.Add(i);

                    continue;// нису спремне.                    
                }//if


                item.FinishRegion = i.Item.FinishRegion == null ? null : RbdRegions.Find(i.Item.FinishRegion.Value);
                item.ParticipantCategory = RbdcParticipantCategories.Find(i.Item.ParticipantCategory);
                item.SchoolRegistration = RbdSchools.Find(i.Item.SchoolRegistration);
                // A null SchoolOutcoming stays null instead of being looked up.
                item.SchoolOutcoming = i.Item.SchoolOutcoming == null ? null : RbdSchools.Find(i.Item.SchoolOutcoming);
                item.Study = RbdcStudy.Find(i.Item.Study);
                item.Citizenship = RbdcCitizenship.Find(i.Item.Citizenship);
                item.SchoolOutcomingName = i.Item.SchoolOutcomingName;

                SaveItem(i.Item, item);
            }
            return loadAgain;
        }

    }
}
