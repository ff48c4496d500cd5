using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes
{
    public static class PreparationAuditoryVolumePolicy
    {
        /// <summary>
        /// Количество очередей в аудитории
        /// </summary>
        public const int VoiceQueueCount = 4;

        /// <summary>
        /// This equals VoiceQueueCount, so Limit and None currently give the same queue size
        /// wherever this constant is used.
        /// </summary>
        private const int LimitVoiceQueueCount = 4;

        /// <summary>
        /// Количество организаторов в аудитории при выдаче задания для голосового экзамена
        /// </summary>
        /// <param name="appointedAuditoriumCount">кол-во аудиторий</param>
        /// <returns>кол-во организаторов</returns>
        public static int HowMuchOrganizatorsInAuditoriumOnVoiceExam(int appointedAuditoriumCount)
        {
            // Two organisers per auditorium, so 3 auditoriums give 6 organisers.
            int result = appointedAuditoriumCount * 2;
            return result;
        }

        /// <summary>
        /// Возможное количество очередей в аудиториях
        /// </summary>
        public static int GetVoiceQueueCount(){
           // Without a flag, the unlimited queue count is used.
           return GetVoiceQueueCount(false);
        }

        /// <summary>
        /// Возможное количество очередей в аудиториях на основе поля ограничения потенциала
        /// </summary>
        public static int GetVoiceQueueCount(bool islimit)
        {
            return islimit ? LimitVoiceQueueCount : VoiceQueueCount;
        }

        /// <summary>
        /// Расчет кол-ва рабочих мест
        /// </summary>
        public static int GetWorkPlaceCount(this int distributedPeople)
        {
            return GetWorkPlaceCount(distributedPeople, LimitPotencial.None);
        }

        /// <summary>
        /// Расчет кол-ва рабочих мест
        /// </summary>
        public static int GetWorkPlaceCount(int distributedPeople, LimitPotencial limitPotencial)
        {
            int _VoiceQueueCount = limitPotencial == LimitPotencial.Special ? LimitVoiceQueueCount : VoiceQueueCount;
            // The decimal cast keeps the fraction, so Ceiling rounds up: 9 people give 2.25, then
            // 3 workstations. Zero people give zero workstations.
            return Convert.ToInt32(Math.Ceiling((decimal)distributedPeople / _VoiceQueueCount));
        }

        /// <summary>
        /// Расчет кол-ва рабочих мест
        /// </summary>
        public static long GetWorkPlaceCount(this long distributedPeople)
        {
            return GetWorkPlaceCount(distributedPeople, LimitPotencial.None);
        }
        
        /// <summary>
        /// Расчет кол-ва рабочих мест
        /// </summary>
        public static long GetWorkPlaceCount(long distributedPeople, LimitPotencial limitPotencial)
        {
            // With Limit, the head count is divided by the limited queue length, as in the int overload.
            if (limitPotencial == LimitPotencial.Special)
                return Convert.ToInt64(Math.Ceiling((decimal)distributedPeople / LimitVoiceQueueCount));

            // 10 people give 2.5, which rounds up to 3 workstations.
            return Convert.ToInt64(Math.Ceiling((decimal)distributedPeople / VoiceQueueCount));
        }

        /// <summary>
        /// Максимальная вместимость аудитории
        /// </summary>
        /// <param name="voicePlaces">кол-во рабочих мест</param>
        /// <returns>вместимость</returns>
        public static long GetAuditoriumVoiceVolume(long voicePlaces)
        {
            return GetAuditoriumVoiceVolume(voicePlaces, LimitPotencial.None);
        }
        /// <summary>
        /// Максимальная вместимость аудитории
        /// </summary>
        /// <param name="voicePlaces">кол-во рабочих мест</param>
        /// <param name="limitPotencial">тип лимита по аудитории</param>
        /// <returns>вместимость</returns>
        public static long GetAuditoriumVoiceVolume(long voicePlaces, LimitPotencial limitPotencial)
        {
            // Capacity is workstations times queue length, so 3 workstations hold 12 people. This
            // is the inverse of GetWorkPlaceCount for multiples of the queue length.
            return voicePlaces * (limitPotencial == LimitPotencial.Special ? LimitVoiceQueueCount : VoiceQueueCount);
        }
        /// <summary>
        /// Максимальная вместимость аудитории
        /// </summary>
        /// <param name="voicePlaces">кол-во рабочих мест</param>
        /// <returns>вместимость</returns>
        public static int GetAuditoriumVoiceVolume(int voicePlaces)
        {
            return GetAuditoriumVoiceVolume(voicePlaces, LimitPotencial.None);
        }
        /// <summary>
        /// Максимальная вместимость аудитории
        /// </summary>
        /// <param name="voicePlaces">кол-во рабочих мест</param>
        /// <param name="limitPotencial">тип лимита по аудитории</param>
        /// <returns>вместимость</returns>
        public static int GetAuditoriumVoiceVolume(int voicePlaces, LimitPotencial limitPotencial)
        {
            // The int multiplication is unchecked by default, so a very large workstation count
            // wraps around instead of throwing.
            return voicePlaces * (limitPotencial == LimitPotencial.Special ? LimitVoiceQueueCount : VoiceQueueCount);
        }

        /// <summary>
        /// Округляем до кольности в очереди (В РАСЧЕТ ПОТЕНЦИАЛА)
        /// </summary>
        /// <param name="param">кол-во человек</param>
        public static int RoundToBiggerNumber(int param)
        {
            return RoundToBiggerNumber(param, false);
        }

        /// <summary>
        /// Округляем до кольности в очереди (В РАСЧЕТ ПОТЕНЦИАЛА)
        /// </summary>
        /// <param name="param">кол-во человек</param>
        public static int RoundToBiggerNumber(int param, bool limitPotencial)
        {
            int PeopleInQueue = limitPotencial ? LimitVoiceQueueCount : VoiceQueueCount;
            // Adds one extra queue when there is a remainder, then multiplies back: 9 gives 2 + 1
            // = 3 queues, so 12. A negative count leaves a non-positive remainder, so it rounds
            // toward zero: -5 gives -4.
            return (((param % PeopleInQueue > 0) ? 1 : 0) + param / PeopleInQueue) * PeopleInQueue;
        }
    }
}
