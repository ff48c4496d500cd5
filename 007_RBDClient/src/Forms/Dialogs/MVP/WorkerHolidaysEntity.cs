using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Выходные (период отсутствия) работника ППЭ: строка списка выходных в карточке работника
    /// </summary>
    public class WorkerHolidaysEntity : ChooseBaseEntity
    {
        public Guid Id { get; set; }

        /// <summary>Дата от</summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>Дата по</summary>
        public DateTime? DateTo { get; set; }

        /// <summary>Количество дней периода (обе даты включительно); пусто, пока период не задан</summary>
        public int? DaysCount
        {
            get
            {
                if (!DateFrom.HasValue || !DateTo.HasValue) return null;
                return (DateTo.Value.Date - DateFrom.Value.Date).Days + 1;
            }
        }

        /// <summary>Описание</summary>
        public string Description { get; set; }
    }
}
