using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;
using RBD.Client.Services.SeatingServices.Entity;
using NHibernate.Criterion;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
    abstract class BaseSeat
    {
        // Максимальный размер компекта
        private const int MaxPackageValue = 5;

        private class DeficitAuditories
        {
            public int ExamGlobalId { get; set; }
            public int ParticipantCount { get; set; }

            public DeficitAuditories Copy() 
            {
                return new DeficitAuditories { ExamGlobalId = this.ExamGlobalId, ParticipantCount = this.ParticipantCount };
            }
        }

        protected ParametersSeating ParametersSeating { get; set; }

        protected BaseSeat(ParametersSeating parametersSeating)
        {
            ParametersSeating = parametersSeating;
        }
        /// <summary>
        /// Выполнить рассадку.
        /// </summary>
        /// <param name="stations">Массив станций для рассадки участников.</param>
        /// <param name="participants">Массив участников, по которым необходимо выполнить рассадку.</param>
        public abstract void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial);

        /// <summary>
        /// Выполнить рассадку
        /// </summary>
        /// <param name="stations">Станции доступные для рассадки</param>
        /// <param name="participants">Участники, которые должны быть оформлены в ССВ</param>
        [Obsolete("Использовать DoSeatCommon")]
        public abstract void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants);
        /// <summary>
        /// Выполнить рассадку
        /// </summary>
        /// <param name="stations">Станции доступные для рассадки</param>
        /// <param name="participants">Участники, которые должны быть оформлены в ССВ</param>
        /// <param name="limitPotencial">Ограничения по потенциалу аудиторий</param>
        public abstract void DoSeatCommon(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial);

        /// <summary>
        /// Разместить участников по 1 предмету В аудитории
        /// </summary>
        /// <param name="auditoria">Аудитория</param>
        /// <param name="allowParticipants">Участники, которых можно рассадить в аудиторию</param>
        protected void Seat(AuditoryEntitySeating auditory, IList<ParticipantEntitySeating> allowParticipant)
        {
            Seat(auditory, allowParticipant, Int32.MaxValue);
        }

        /// <summary>
        /// Разместить участников по 1 предмету В аудитории
        /// </summary>
        /// <param name="auditoria">Аудитория</param>
        /// <param name="allowParticipants">Участники, которых можно рассадить в аудиторию</param>
        /// <param name="MaxParticipant">Максимальное количество участников которые можно посадить в аудиторию</param>
        protected void Seat(AuditoryEntitySeating auditory, IList<ParticipantEntitySeating> allowParticipant, int MaxParticipant)
        {
            // Добавляем участников в аудиторию
            foreach (var a in auditory.AuditoryAppoint)
            {
                Seat(a, allowParticipant, MaxParticipant);
            }

        }

        /// <summary>
        /// Посадить в аудитории
        /// </summary>
        /// <param name="appoint">Аудитория</param>
        /// <param name="allowParticipant">Доступные</param>
        /// <param name="MaxParticipant">частников</param>
        protected void Seat(AuditoryAppointSeating appoint, IList<ParticipantEntitySeating> allowParticipant, int MaxParticipant)
        {   
            // point is the remaining budget for this appointment across all participant groups; it
            // reaches zero only when MaxParticipant is finite, since the overload without a limit
            // passes Int32.MaxValue.
            int point = MaxParticipant;
            // если нет места
            if (appoint.PlaceUses == 0) return;
            // отфильтровать участников
            var part = allowParticipant.Where(x => x.ExamGlobalId == appoint.ExamGlobalId
                && x.ParticipantCount > 0);      
            
            // определить нормальный размер посадки участников по 1 предмету
            int? minComplectation = null;
            // With MinComplect the target is a whole number of five-seat packs, bounded by both
            // the waiting participants and the seats. Example: 23 waiting and 17 seats give min(4,
            // 3) * 5 = 15.
            if (ParametersSeating.MinComplect)
                minComplectation = Math.Min(part.Sum(x => x.ParticipantCount)/MaxPackageValue, appoint.PlaceUses/MaxPackageValue) * MaxPackageValue;

            // разместить участников
            foreach (var p in part)
            {
                // The amount seated is capped by the remaining budget, the group's remaining
                // participants and the seats still free in this appointment.
                int countPartToAppoint = Math.Min(point, Math.Min(p.ParticipantCount, appoint.PlaceUses - appoint.ParticipantsSeat));

                // Groups already fully seated, or a full room, give zero or less here and are
                // skipped.
                if (countPartToAppoint <= 0)
                    continue;

                // While the room is below the pack target, a group that would push it past the
                // target is cut so the room just reaches it. A room already at the target seats as
                // without the setting, so one-by-one seating still moves on. The result never
                // exceeds the seats still free or the group's remaining count.
                if (minComplectation.HasValue && appoint.ParticipantsSeat < minComplectation.Value)
                    countPartToAppoint = Math.Min(minComplectation.Value - appoint.ParticipantsSeat, countPartToAppoint);
                
                p.ParticipantCount -= countPartToAppoint;
                appoint.ParticipantsSeat += countPartToAppoint;
                point -= countPartToAppoint;
                // если размещены все в 1 аудитории или превышена возможность посадки
                if (appoint.ParticipantsSeat == appoint.PlaceUses ||
                    point == 0) break;
            }
        }

        /// <summary>
        /// Получать аудитории
        /// </summary>
        /// <param name="auditories">Аудитории</param>
        /// <returns>Аудитории на которые назначили</returns>
        protected IList<AuditoryEntitySeating> GetAuditoriums(IList<AuditoryEntitySeating> auditories, IList<ParticipantEntitySeating> participants)
        {
            return GetAuditoriums(auditories, participants, null, 0);
        }

        /// <summary>
        /// Посчитать свободное место для определенного экзамена в назначенных аудиториях
        /// </summary>
        /// <param name="appointAuditory">Аудитории</param>
        /// <param name="examId">Идентификатор экзамена</param>
        /// <returns></returns>
        private int GetPlaceCountInAppointAuditoriums(IEnumerable<AuditoryEntitySeating> appointAuditory, int examId)
        {
            // Only appointments for this exam count, so empty places booked for other exams in the
            // same room are ignored.
            var placeAuditoriesExam =
                from a in appointAuditory.SelectMany(auditoriums => auditoriums.AuditoryAppoint)
                where a.ExamGlobalId == examId
                select a.PlaceEmpty;
            return placeAuditoriesExam.Sum();
        }

        /// <summary>
        /// Посчитать необходимые еще автитории для данных участников
        /// </summary>
        /// <param name="participants">Участники экзамен</param>
        /// <param name="appointAuditory">Назначеннный аудитории</param>
        /// <returns></returns>
        private IEnumerable<DeficitAuditories> GetDeficitAuditoriums(IList<ParticipantEntitySeating> participants, IList<AuditoryEntitySeating> appointAuditory)
        {
            var examIds = participants.Select(x => x.ExamGlobalId).Distinct().ToArray();
            foreach (var examId in examIds)
            {
                // Participants are summed per exam because several groups can share one exam id.
                int countNeedAuditories = participants.Where(x => x.ExamGlobalId == examId).Sum(y => y.ParticipantCount);
                int countFreeAuditories = GetPlaceCountInAppointAuditoriums(appointAuditory, examId);
                // Exams whose need fits into the booked rooms produce no entry, so an empty result
                // means no free rooms are required.
                if (countNeedAuditories > countFreeAuditories)
                    yield return new DeficitAuditories
                                     {
                                         ExamGlobalId = examId,
                                         ParticipantCount = countNeedAuditories - countFreeAuditories
                                     };
            }
        }

        /// <summary>
        /// Назначить аудитории для студентов.
        /// </summary>
        /// <param name="auditories">Все аудитории.</param>
        /// <param name="participants">Все студенты.</param>
        /// <returns>Аудитории на которые назначили.</returns>
        protected IList<AuditoryEntitySeating> GetAuditoriums(IList<AuditoryEntitySeating> auditories, IList<ParticipantEntitySeating> participants, LimitPotencial? limitPotencial, int examFormatCode)
        {
            // Booked rooms must match the exam format code; free rooms are taken regardless of
            // format. A null limitPotencial accepts rooms of any potential.
            var appointAuditory = auditories.Where(x => !limitPotencial.HasValue || x.LimitPotencial == limitPotencial).Where(x => x.ExamFormatCode == examFormatCode).Where(x => !x.IsFree).ToList();
            var notAppointAuditory = auditories.Where(x => !limitPotencial.HasValue || x.LimitPotencial == limitPotencial).Where(x => x.IsFree).ToList();

            // The deficit is computed against the booked rooms' empty places before any free rooms
            // are added.
            var deficit = GetDeficitAuditoriums(participants, appointAuditory).ToList();

            // Если недостатка нету то завершаем назначение аудиторий
            if (!deficit.Any()) return appointAuditory;
            // Проверка на возможность назначения лаборатории на все экзамены в филиале
            var examsId = deficit.Select(x => x.ExamGlobalId).ToArray();
            // Если есть хотябы одн отсутствующая химия то 
            if (RbdSettings.NeedLaboratories(examsId))
            {
                // Only the first deficit exam that needs laboratories gets them; any other lab
                // exam stays in the list and is handled like ordinary exams below.
                var first = deficit.First(x => RbdSettings.NeedLaboratories(x.ExamGlobalId));
                AppointLaboratoriesOnChemical(first, notAppointAuditory, appointAuditory);
                deficit.Remove(first);
            }
            // Если недостатка нету то завершаем назначение аудиторий
            if (!deficit.Any()) return appointAuditory;
            // Получить все возможные варианты назначения
            var variants = GetAllVariants(deficit.Select(x => x.ExamGlobalId));
            // По порядку потенциалу аудиторий попробывать назначить свободные аудитории
            foreach (var variant in variants)
            {
                // Each variant reorders the same deficits, so the counts are looked up by exam id
                // in the previous list. Reassigning deficit means the last tried variant's order
                // carries into the fallback loop when no variant fits.
                deficit = variant.Select(x => new DeficitAuditories
                {
                    ExamGlobalId = x,
                    ParticipantCount = deficit.First(y => y.ExamGlobalId == x).ParticipantCount
                }).ToList();
                // TryAppointAuditory works on copies and only checks whether this order would
                // cover every deficit; nothing is assigned until the loop below.
                if (TryAppointAuditory(deficit, notAppointAuditory))
                    break;                
            }
            // Если не выполнилось условие то назначить все равно последний вариант
            // раздвигая по аудиториям
            while (notAppointAuditory.Any() && deficit.Any())
            {
                var def = deficit.First();
                // Простое выполнение
                var a = notAppointAuditory.OrderBy(x => x.IsLab).First();
                // The free room is given to one exam by dropping its appointments for every other
                // exam.
                a.AuditoryAppoint.RemoveWhere(x => x.ExamGlobalId != def.ExamGlobalId);
                appointAuditory.Add(a);
                notAppointAuditory.Remove(a);
                a.AuditoryAppointStatus = AppointStatus.ReadyToAppoint;
                int count = 0;
                if (a.AuditoryAppoint.Any()) count = a.AuditoryAppoint.First().PlaceEmpty;
                // A room with no appointment for this exam contributes zero seats but is still
                // consumed, so the loop ends when free rooms run out even if a deficit remains.
                if (count >= def.ParticipantCount) deficit.Remove(def);
                else
                {
                    def.ParticipantCount -= count;
                }
            }

            return appointAuditory;
        }

        /// <summary>
        /// Назначить аудиторию на химию
        /// </summary>
        /// <param name="deficit">Недостающее количество</param>
        /// <param name="notAppointAuditory">Доступные аудитории</param>
        /// <param name="appointAuditory">Назначенный аудитории</param>
        private void AppointLaboratoriesOnChemical(DeficitAuditories deficit, List<AuditoryEntitySeating> notAppointAuditory, List<AuditoryEntitySeating> appointAuditory)
        {
            // Laboratories are taken in list order until the deficit is covered; ParticipantCount
            // may end negative when the last lab has more places than needed.
            var available = notAppointAuditory.Where(x => x.IsLab).ToList();
            while (available.Any() && deficit.ParticipantCount > 0)
            {
                var a = available.First();
                // The lab keeps only its appointment for this exam, so its places serve no other
                // exam.
                a.AuditoryAppoint.RemoveWhere(x => x.ExamGlobalId != deficit.ExamGlobalId);
                appointAuditory.Add(a);
                available.Remove(a);
                notAppointAuditory.Remove(a);
                a.AuditoryAppointStatus = AppointStatus.ReadyToAppoint;
                int count = 0;
                if (a.AuditoryAppoint.Any()) count = a.AuditoryAppoint.First().PlaceEmpty;
                deficit.ParticipantCount -= count;
            }
        }
        /// <summary>
        /// Пытается назначить доступные аудитории для экзаменов
        /// </summary>
        /// <param name="deficitList">Список экзаменов и количество для них аудиторий(Недостаток/Нехватка)</param>
        /// <param name="notAppointAuditory">Все доступные для раздачи аудитории</param>
        /// <returns>Выполнено условие назначения</returns>
        private bool TryAppointAuditory(IEnumerable<DeficitAuditories> deficitList, IEnumerable<AuditoryEntitySeating> notAppointAuditory)
        {
            // Copies of the rooms list and of the deficits keep this trial from altering the
            // caller's data between variants.
            var notAppoint = new List<AuditoryEntitySeating>(notAppointAuditory);
            var deficit = new List<DeficitAuditories>(deficitList.Select(x => x.Copy()));
            while (notAppoint.Any() && deficit.Any())
            {                
                var def = deficit.First();                
                // Rooms are consumed non-laboratories first, as in the real assignment; a room
                // without an appointment for the current exam counts zero seats but is still used up.
                var a = notAppoint.OrderBy(x => x.IsLab).First();
                notAppoint.Remove(a);
                var appoi = a.AuditoryAppoint.FirstOrDefault(x => x.ExamGlobalId == def.ExamGlobalId);
                int count = appoi != null ? appoi.PlaceEmpty : 0;
                if (count >= def.ParticipantCount)
                    deficit.Remove(def);
                else
                {
                    def.ParticipantCount -= count;
                }
            }
            // True only when every deficit in this order is covered by the free rooms.
            return !deficit.Any();
        }

        /// <summary>
        /// Получить все возможные варианты комбинаций
        /// </summary>
        /// <param name="enumerable">Элементы</param>
        /// <returns>Все возможные комбинации</returns>
        private List<List<int>> GetAllVariants(IEnumerable<int> enumerable)
        {
            // Рабочий список
            var tmp = new List<int>(enumerable);
            // Список возможных комбинаций
            List<List<int>> cash = new List<List<int>>();
            // Если только 1 элемент
            if (tmp.Count == 1)
            {
                cash.Add(new List<int>(tmp));
                return cash;
            }
            // Обработка каждого элемента
            while (true)
            {
                // Each pass swaps adjacent neighbours left to right and records each new order.
                // The first repeated order ends generation, so the result is not guaranteed to
                // hold every permutation; for three exams a, b, c it yields bac, bca, cba, cab,
                // acb, abc.
                for (int i = 0; i < tmp.Count - 1; i++)
                {
                    tmp.Reverse(i, 2);
                    // Если уже есть вариант расстановки
                    if (cash.Any(x => EqualList(x, tmp)))
                        return cash;
                    cash.Add(new List<int>(tmp));
                }
            }
        }

        /// <summary>
        /// Проверка списков на равность
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private bool EqualList(List<int> a, List<int> b)
        {
            // Lists are equal only with the same length and the same elements in the same
            // positions.
            if (a.Count != b.Count) return false;
            // Сравнение
            for(int i= 0;i<a.Count;i++)
            {
                if (a[i] != b[i]) return false;
            }
            return true;
        }
    }
}
