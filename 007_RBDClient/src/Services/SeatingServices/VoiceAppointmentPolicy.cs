/*
 * Appoints voice places to exams, puts participants on them, then packs the places into
 * preparation auditoriums and reports per-exam seat counts for each auditorium. DistributePlaces
 * sets each exam's quota of work places and appoints free places to meet it. FillVoicePlaces then
 * spreads each exam's participants over the places already appointed to it, so it needs
 * appointments made beforehand. DistributeTraining and DistributeTrainingNew pack places into
 * auditoriums with knapsack managers: first as whole groups per source auditorium, then as smaller
 * pieces if that fails. Every packing path ends in CreateAuditoriumExams, which counts exams per
 * auditorium and scales the counts to the auditorium's capacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Common.Algorithms.Knapsack;

namespace RBD.Client.Services.SeatingServices
{
    internal static class VoiceAppointmentPolicy
    {
        /// <summary>
        /// Per-exam working figures used only inside DistributePlaces to decide how many work
        /// places each exam gets.
        /// </summary>
        public class ExamPlace
        {
            public int ExamGlobalId { get; set;}
            public int ParticipantQwont { get; set;}
            public int Reserved { get; set;}
            public int WorkPlaceCount { get; set; }
            /// <summary>
            /// Participants per work place, for example 10 participants on 4 places gives 2.5;
            /// values above 1 mean the exam has more people than places.
            /// </summary>
            public decimal FillFactor
            {
                get
                {
                    return (decimal) ParticipantQwont/(decimal) WorkPlaceCount;
                }
            }

            /// <summary>
            /// Work places the exam still needs beyond those already appointed; DistributePlaces
            /// appoints this many free places.
            /// </summary>
            public int ExtraPlaceCount
            {
                get { return WorkPlaceCount - Reserved; }
            }
        }

        /// <summary>
        /// A set of places packed as one volume; its volume is the total capacity of its places,
        /// recomputed on each read from the current Places list.
        /// </summary>
        public class PlaceGroup : IVolumeObj
        {
            /// <summary>
            /// The places are copied into a new list, so adding to Places later does not touch the
            /// caller's sequence.
            /// </summary>
            public PlaceGroup(IEnumerable<VoicePlaceEntity> places)
            {
                Places = new List<VoicePlaceEntity>(places);
            }

            public PlaceGroup() : this(new VoicePlaceEntity[0])
            {
            }

            public List<VoicePlaceEntity> Places { get; private set; }

            public int Capacity
            {
                get { return Places.Sum(x => x.Capacity); }
            }
        }

        /// <summary>
        /// Counts every place in the collection that shares this place's auditorium, whether
        /// appointed or not; used to prefer auditoriums that hold many places.
        /// </summary>
        private static int GetCountVoicePlaces(IEnumerable<VoicePlaceEntity> places, VoicePlaceEntity place)
        {
            return places.Count(x => x.Auditorium.Equals(place.Auditorium));
        }

        public static void DistributePlaces(ICollection<VoicePlaceEntity> voiceWorkPlaces, ICollection<IExamCapacity> peopleOnExams)
        {
            // Reserved counts places already appointed to this exam; those appointments are kept
            // as they are.
            var examPlaces = peopleOnExams.Select(x => new ExamPlace
                                                       {
                                                           ExamGlobalId = x.ExamGlobalId,
                                                           ParticipantQwont = x.Capacity,
                                                           Reserved = voiceWorkPlaces.Where(y => y.IsAppointed).Where(y=>y.ExamGlobalId == x.ExamGlobalId).Count(),
                                                           WorkPlaceCount = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(x.Capacity)
                                                       }).ToArray();
            //Участник, сидящий на резервированном месте не должен сдвигаться
            foreach (var examPlace in examPlaces)
            {
                // The quota is never allowed below the reserved count, so already seated
                // participants keep their places.
                if (examPlace.Reserved > examPlace.WorkPlaceCount)
                {
                    examPlace.WorkPlaceCount = examPlace.Reserved;
                }
            }
            //выделение дополнительно нужного кол-ва рабочих мест
            var extraCount = voiceWorkPlaces.Count - examPlaces.Sum(x=>x.WorkPlaceCount);
            // A negative surplus means the quotas alone exceed every available place.
            if(extraCount < 0)
                throw new NotEnoughException("Недостаточно мест в аудиториях проведения");
            // Each spare place goes to the exam with the highest fill factor, which then drops.
            // Example: A has 10 people on 4 places (2.5) and B has 3 on 3 (1.0); two spares give A
            // 5 and then 6 places. Once the top factor is 1 or less, the remaining iterations add
            // nothing.
            for (var i = 0; i < extraCount; i++)
            {
                var examPlace = examPlaces.OrderByDescending(x => x.FillFactor).First();
                if(examPlace.FillFactor > 1)
                    examPlace.WorkPlaceCount+=1;
            }
            //Перераспределение
            if (examPlaces.Any(x=>x.ExtraPlaceCount>0))
            {
                // Exams needing the most extra places are served first.
                var examPlacesHasExtraSpace = examPlaces
                    .Where(x => x.ExtraPlaceCount > 0)
                    .OrderByDescending(x => x.ExtraPlaceCount);

                foreach (var examPlace in examPlacesHasExtraSpace)
                {
                    // The free places are re-read on each pass so that places appointed in earlier
                    // passes are filtered out; when none remain, later exams get no more places.
                    var examPlaces2 = voiceWorkPlaces.Where(x => !x.IsAppointed).ToArray();

                    if (!examPlaces2.Any())
                        return;

                    // Free places in auditoriums holding the most places come first, with ties
                    // broken by auditorium id, which keeps an exam's places together in the same
                    // rooms.
                    var temp = examPlaces2.OrderByDescending(x => GetCountVoicePlaces(voiceWorkPlaces, x)).ThenBy(x => x.Auditorium.AuditoriumId).ToList();
                    var extraTemps = temp.Take(examPlace.ExtraPlaceCount).ToArray();
                    AppointVoicePlacesOnExam(extraTemps, examPlace.ExamGlobalId);
                }
            }
        }

        /// <summary>
        /// Назначение рабочих мест участникам экзаменов
        /// </summary>
        /// <param name="voiceWorkPlaces"></param>
        /// <param name="peopleOnExams">Вместимости экзаменов</param>
        public static void FillVoicePlaces(ICollection<VoicePlaceEntity> voiceWorkPlaces, IEnumerable<IExamCapacity> peopleOnExams)
        {
            // Each capacity entry covers one exam and one LimitPotencial value, so only places in
            // auditoriums with the same LimitPotencial are filled for it.
            foreach (var peopleGroup in peopleOnExams)
            {
                var examGlobalId = peopleGroup.ExamGlobalId;
                var sameGroupPlaces = voiceWorkPlaces
                    .Where(x => x.IsAppointed)
                    .Where(x => x.ExamGlobalId == examGlobalId)
                    .Where(x => x.Auditorium.LimitPotencial == peopleGroup.LimitPotencial)
                    .ToArray();
                var appointedPeopleCount = sameGroupPlaces.Sum(x => x.VoiceExamCount);
                // Only participants not yet counted on these places are added; a result of zero or
                // less adds nobody, but an empty place set still throws.
                var placeCount = peopleGroup.Capacity - appointedPeopleCount;

                SetVoicePlacesExam(sameGroupPlaces, placeCount);
            }
        }

        private static void AppointVoicePlacesOnExam(IEnumerable<VoicePlaceEntity> places, int examGlobalId)
        {
            foreach (var place in places)
                place.AppointOnExam(examGlobalId);
        }

        /// <summary>
        /// Adds participants one at a time to the place with the fewest, which evens the load.
        /// Example: counts 2, 0, 1 and three to add become 2, 1, 1, then 2, 2, 1, then 2, 2, 2,
        /// since ties go to the earlier place.
        /// </summary>
        private static void SetVoicePlacesExam(ICollection<VoicePlaceEntity> places, int placeCount)
        {
            if (!places.Any())
            {
                throw new ApplicationException("Нет ни одного места для назначения устных экзаменов");
            }
            // The total free capacity is checked once up front; the loop itself does not check
            // each place's limit.
            int allInSelPlace = places.Sum(x => x.GetVoiceExamAvailableCount());
            if (allInSelPlace < placeCount)
            {
                throw new ApplicationException("Недостаточная вместимость");
            }
            for (int newIndex = placeCount; newIndex > 0; newIndex--)
            {
                var x = places.OrderBy(x1 => x1.VoiceExamCount).First();

                x.AddExam();
            }
        }

        /// <summary>
        /// Adds the group whole if the largest free auditorium volume can take it; otherwise it
        /// splits the group at that volume and adds the first piece recursively, which splits again
        /// if needed. Returns the leftover piece for the caller to queue, or null.
        /// </summary>
        private static PlaceGroup AddPlaceGroup(BoxesManager manager, PlaceGroup placeGroup)
        {
            if(manager.MaxFreeVolume >= placeGroup.Capacity) //Если поместилась вся группа, то 
                manager.Add(placeGroup);
            else //Если нет, то разбиваем её на 2 части
            {
                var splitedGroups = SplitPlaces(placeGroup, manager.MaxFreeVolume).ToList(); //Разбиваем
                var firstPlaceGroup = splitedGroups.First();//Берем 1ый кусок
                AddPlaceGroup(manager, firstPlaceGroup); //и добавляем его (кусок поместился полность по определению разбиения)
                if (splitedGroups.Count == 2) //Если есть второй кусок то вернем его
                    return splitedGroups.Skip(1).First();
            }
            return null; //Возвращаем null в случае отсутствия второго куска
        }

        /// <summary>
        /// Разбивает кусок
        /// </summary>
        /// <param name="placeGroup"></param>
        /// <param name="capacity">Вместимость первого куска</param>
        /// <returns></returns>
        private static IEnumerable<PlaceGroup> SplitPlaces(PlaceGroup placeGroup, int capacity)
        {
            if (placeGroup.Capacity <= capacity)
            {
                yield return placeGroup;
                yield break;
            }
            var places = new PlaceGroup(); //Первый подкусок
            var places2 = new PlaceGroup(); //Второй подкусок
            foreach (var group in placeGroup.Places.GroupBy(x => x.GetExamGlobalId()).OrderByDescending(x => x.Sum(y => y.Capacity)))
            {
                foreach (var place in group.OrderByDescending(x => x.Capacity))
                    if (places.Capacity + place.VoiceExamCount <= capacity)
                        places.Places.Add(place);
                    else
                        places2.Places.Add(place);
            }
            // A first piece with no places would make no progress, so the split is refused.
            if (!places.Places.Any())
                throw new ApplicationException(
                    "Не удалось разбить аудиторию подготовки по рабочим местам таким образом, чтобы участники поместились в аудитории подготовки");
            yield return places; //первый подкусок всегда вложим
            yield return places2; //второй положим в остальное
        }

        /// <summary>
        /// Packs whole per-auditorium place groups, always handling the largest remaining group
        /// first. Split leftovers go back into the list and are re-sorted on the next round, so the
        /// loop ends when everything is placed or a split or add throws.
        /// </summary>
        private static BoxesManager AlgorithmOne(IEnumerable<StationAuditoriumEntity> auditoriums, ICollection<VoicePlaceEntity> voicePlaces)
        {
            var manager = new BoxesManager(auditoriums.OfType<IVolumeObj>());
            var placeGroups = new List<PlaceGroup>(voicePlaces.GroupBy(place => place.Auditorium.AuditoriumId).Select(groups => new PlaceGroup(groups)));
            while (placeGroups.Any())
            {
                placeGroups.Sort((group1, group2) => group2.Capacity - group1.Capacity);
                var placeGroup = placeGroups.First();
                placeGroups.Remove(placeGroup);
                var dividedGroup = AddPlaceGroup(manager, placeGroup);
                if (dividedGroup != null)
                    placeGroups.Add(dividedGroup);
            }
            return manager;
        }

        /// <summary>
        /// Packs single places from the largest down. A place that does not fit whole is replaced
        /// by one-participant places in the same auditorium and exam, one for each entry in
        /// PlaceExams, added one by one; a full manager stops this with an exception.
        /// </summary>
        private static BoxesManager AlgorithmTwo(IEnumerable<StationAuditoriumEntity> auditoriums, ICollection<VoicePlaceEntity> voicePlaces)
        {
            var manager = new BoxesManager(auditoriums.OfType<IVolumeObj>());
            var places = voicePlaces
                .OrderByDescending(x => x.Capacity)
                .ThenBy(x => x.Auditorium.AuditoriumId).ToList();

            while (places.Any())
            {
                //при невозможности добавления места дробятся по участникам

                var currentPlace = places.First();
                places.Remove(currentPlace);
                if (manager.MaxFreeVolume >= currentPlace.Capacity)
                    manager.Add(currentPlace);
                else
                {
                    for (int i = 1; i <= currentPlace.PlaceExams.Count; i++)
                    {
                        if (manager.IsFull)
                            throw new ApplicationException("Нет места для этого объекта");

                        var place = new VoicePlaceEntity(currentPlace.Auditorium);
                        place.AppointOnExam(currentPlace.ExamGlobalId);
                        place.AddExam();
                        manager.Add(place);
                    }

                }
            }

            return manager;
        }


        /// <summary>
        /// Tries group packing first and, after any exception, redoes the whole packing with
        /// AlgorithmTwo on a new manager.
        /// </summary>
        public static List<AuditoriumExam> DistributeTrainingNew(ICollection<StationAuditoriumEntity> auditoriums, ICollection<VoicePlaceEntity> voicePlaces)
        {
            if (!auditoriums.Any())
            {
                throw new ApplicationException("Недостаточно мест в аудиториях подготовки");
            }

            BoxesManager manager;
            try
            {
                manager = AlgorithmOne(auditoriums, voicePlaces);
            }
            catch (Exception )
            {
                manager = AlgorithmTwo(auditoriums, voicePlaces);
            }



            var result = new List<AuditoriumExam>();

            foreach (var box in manager.Boxes.Where(x => !x.IsEmpty))
            {
                var auditorium = (StationAuditoriumEntity)box.Knapsack;

                var places = new List<VoiceExam>();
                // Box contents are PlaceGroup objects after AlgorithmOne and single places after
                // AlgorithmTwo; all items in a box come from one algorithm, so the first item
                // shows the type.
                if (box.Boxes.First() is PlaceGroup)
                    foreach (PlaceGroup group in box.Boxes)
                        foreach (var voicePlaceEntity in group.Places)
                        {
                            VoicePlaceEntity place = voicePlaceEntity;
                            places.AddRange(place.PlaceExams);
                        }
                else
                    foreach (var item in box.Boxes)
                    {
                        VoicePlaceEntity place = (VoicePlaceEntity) item;
                        places.AddRange(place.PlaceExams);
                    }

                result.AddRange(CreateAuditoriumExams(places, auditorium));
            }

            return result;
        }

        /// <summary>
        /// Checks total auditorium seats against total participants before packing, then tries
        /// whole groups per source auditorium and falls back to single places. If both fail, the
        /// second failure is wrapped in one exception.
        /// </summary>
        public static IEnumerable<AuditoriumExam> DistributeTraining(ICollection<StationAuditoriumEntity> auditoriums, ICollection<VoicePlaceEntity>
 voicePlaces)
        {
            //Установка количества участников в группе аудитории
            var needPeopleCount = voicePlaces.Sum(x => x.VoiceExamCount);
            // Passing this check does not mean the packing will succeed, since places can only be
            // split in limited ways.
            var auditoryCount = auditoriums.Sum(x => x.PlaceCount);
            if (auditoryCount < needPeopleCount)
            {
                throw new ApplicationException("Недостаточно мест в аудиториях подготовки");
            }
            IEnumerable<AuditoriumExam> distributeTraining;
            try
            {
                distributeTraining = DistributeByAuditorium(auditoriums, voicePlaces);
            }
            catch (Exception)
            {
                //Если по аудиториям целиком разбивает не обходится - тогда подключаем эту
                try
                {
                    distributeTraining = DistributeByPlace(auditoriums, voicePlaces);
                }
                catch (Exception ex)
                {

                    throw new ApplicationException("Не удалось выделить места в аудиториях подготовки таким образом, чтобы не разбивались рабочие места", ex);
                }

            }
            return distributeTraining;
        }

        private static IEnumerable<AuditoriumExam> DistributeByPlace(ICollection<StationAuditoriumEntity> auditoriums, ICollection<VoicePlaceEntity> voicePlaces)
        {
            //сортировка для того чтобы все места одного экзамена шли вместе
            var manager = new KnapsackManager(auditoriums.OfType<IVolumeObj>());
            IEnumerable<BoxesInKnapsack> result;
            try
            {
                // If any place has an empty PlaceExams, First throws before the assignment, and
                // the catch pushes the original unsorted collection.
                voicePlaces = voicePlaces
                    .OrderBy(x => x.Auditorium.AuditoriumId)
                    .ThenBy(x => x.PlaceExams.First().ExamGlobalId)
                    .ToList();
                // The sorted list is already held in voicePlaces here, so if SortedPush throws,
                // Push receives the places still in sorted order.
                result = manager.SortedPush(voicePlaces.OfType<IVolumeObj>());

            }
            catch (Exception )
            {
                result = manager.Push(voicePlaces.OfType<IVolumeObj>());
            }





            var outputType = new List<AuditoriumExam>();
            foreach (var box in result)
            {

                var auditorium = (StationAuditoriumEntity)box.Knapsack;

                var places = new List<VoiceExam>();
                foreach (var voicePlaceEntity in box.Boxes)
                {
                    VoicePlaceEntity place = (VoicePlaceEntity)voicePlaceEntity;

                    places.AddRange(place.PlaceExams);
                }

                outputType.AddRange(CreateAuditoriumExams(places, auditorium));
            }

            return outputType;
        }

        /// <summary>
        /// Every box holds PlaceGroup items, one per source auditorium, so each source auditorium's
        /// places stay together.
        /// </summary>
        private static IEnumerable<AuditoriumExam> DistributeByAuditorium(ICollection<StationAuditoriumEntity> auditoriums,
            ICollection<VoicePlaceEntity> voicePlaces)
        {
            var manager = new KnapsackManager(auditoriums.OfType<IVolumeObj>());
            var placesGroup = new List<PlaceGroup>(voicePlaces.GroupBy(place => place.Auditorium.AuditoriumId).Select(groups => new PlaceGroup(groups)));
            var rezult = manager.Push(placesGroup.OfType<IVolumeObj>());

            var outputType = new List<AuditoriumExam>();
            foreach (var box in rezult)
            {
                var auditorium = (StationAuditoriumEntity)box.Knapsack;

                var places = new List<VoiceExam>();
                foreach (PlaceGroup group in box.Boxes)
                {
                    foreach (var voicePlaceEntity in group.Places)
                    {
                        VoicePlaceEntity place = voicePlaceEntity;

                        places.AddRange(place.PlaceExams);
                    }
                }
                outputType.AddRange(CreateAuditoriumExams(places, auditorium));
            }

            return outputType;
        }

        /// <summary>
        /// Iterator: the seated count and the scaling run only when the result is enumerated; every
        /// caller does this at once through AddRange.
        /// </summary>
        private static IEnumerable<AuditoriumExam> CreateAuditoriumExams(IEnumerable<VoiceExam> places,
            StationAuditoriumEntity auditorium)
        {
            var placesGroupByExam = places.GroupBy(place => place.ExamGlobalId);
            var auditoriumExams = new List<AuditoriumExam>();
            foreach (var placeGroup in placesGroupByExam)
            {
                var examGlobalId = placeGroup.Key;
                // Each VoiceExam entry counts as one participant seat for its exam.
                var placeCount = placeGroup.Count();
                auditoriumExams.Add(new AuditoriumExam
                {
                    AuditoriumId = auditorium.AuditoriumId,
                    ExamGlobalId = examGlobalId,
                    PlaceCount = placeCount,
                    IsPreparation = true,
                    LimitPotencial = auditorium.LimitPotencial,
                });
            }
            // Records the actual participant total before the counts are scaled up to the
            // auditorium's capacity.
            auditorium.SeatedParticipantCount = auditoriumExams.Sum(x => x.PlaceCount);
            ExtendAuditoriumPlaces(auditoriumExams, auditorium.PlaceCount);
            foreach (var auditoriumExam in auditoriumExams)
                yield return auditoriumExam;
        }

        /// <summary>
        /// Scales counts so that they fill the auditorium. Each count is multiplied by capacity
        /// over total and rounded up; rounding adds less than one per exam, so lowering each count
        /// by at most one, smallest first, gets back within capacity. Example: capacity 10, counts
        /// 3 and 4 become 5 and 6, then 4 and 6.
        /// </summary>
        private static void ExtendAuditoriumPlaces(IEnumerable<AuditoriumExam> auditoriumExams, int auditoriumCapacity)
        {
            var auditoriumExamsList = new List<AuditoriumExam>(auditoriumExams);
            var auditoriumPlaceCount = auditoriumExamsList.Sum(x => x.PlaceCount);
            var coef = (decimal)auditoriumCapacity / auditoriumPlaceCount;

            foreach (var auditoriumExam in auditoriumExamsList)
            {
                var exam = auditoriumExam;
                exam.PlaceCount = (int)Math.Ceiling(exam.PlaceCount * coef);
            }

            var auditoriumExamsArr = auditoriumExamsList.OrderBy(x => x.PlaceCount).ToArray();
            foreach (var auditoriumExam in auditoriumExamsArr)
            {
                var exam = auditoriumExam;
                var totalCount = auditoriumExamsList.Sum(x => x.PlaceCount);
                // Once the total fits, the remaining counts are left as they are.
                if (totalCount <= auditoriumCapacity)
                    break;
                exam.PlaceCount -= 1;
            }
        }
    }
}
