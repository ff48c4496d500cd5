using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ManagerWantItem
    {
        /// <summary>
        /// Идентификатор пункта
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Идентификатор округа
        /// </summary>
        public Guid GovernmentId { get; set; }
        /// <summary>
        /// Идентификатор района
        /// </summary>
        public Guid AreaId { get; set; }
        /// <summary>
        /// Идентификатор кампании
        /// </summary>
        public Int32 ExamGlobalId { get; set; }
        /// <summary>
        /// Укомплектовано аудиторий
        /// </summary>
        public Int64 UsedAud { get; set; }
        /// <summary>
        /// Распределено участников в пункт
        /// </summary>
        public Int64 DistibutedPeople { get; set; }
        /// <summary>
        /// Распределено уже организаторов
        /// </summary>
        public Int64 DistributedManager { get; set; }

        /// <summary>
        /// Two organisers per used room, and at least two whenever a station has people: 30 people
        /// and 0 rooms need 2, 3 rooms need 6; no people need 0.
        /// </summary>
        public static Int32 ManagerNeed(int people, int usedAud)
        {
            return people == 0 ? 0 : (Math.Max(usedAud, 1))*2;
        }

        /// <summary>
        /// Требуется назначить организаторов в ППЭ
        /// </summary>
        public Int64 ManagerWant
        {
            get 
            {
                // The casts to Int32 keep only the low 32 bits of values above Int32 range.
                Int32 need = ManagerNeed((Int32)DistibutedPeople, (Int32)UsedAud);
                // Clamped so over-staffed stations report 0, not a negative shortage.
                return (Int64)Math.Max(need - DistributedManager, 0);
            }
        }

        /// <summary>
        /// True when the station has neither used rooms nor people.
        /// </summary>
        public bool IsNull { get { return UsedAud == 0 && DistibutedPeople == 0; } }
    }
}
