namespace RBD.Client.Services.SeatingServices
{
    using System.Linq;
    using Common;
    using RBD.Common.Enums;

    public static class PPEAuditorySeatingExtensions
    {
        /// <summary>
        /// Упорядочивает аудитории в порядке заполнения и нумерует их (SortOrder с 1): назначенные
        /// на экзамен аудитории первыми, далее по номеру аудитории или по числу мест, как задано;
        /// при прочих порядках остаётся порядок выборки.
        /// </summary>
        public static PPEAuditorySeating[] SortBy(this PPEAuditorySeating[] items, AuditoriumFillOrder order)
        {
            var sorted = items.OrderByDescending(x => x.AuditoryAppointed);
            switch (order)
            {
                case AuditoriumFillOrder.AudNumAsc:
                case AuditoriumFillOrder.WaitersCodeAsc:
                    sorted = sorted.ThenBy(x => x.AuditoryCode);
                    break;
                case AuditoriumFillOrder.VolDesc:
                case AuditoriumFillOrder.WaitersVolumeDesc:
                    sorted = sorted.ThenByDescending(x => x.PlaceCount);
                    break;
                case AuditoriumFillOrder.VolAsc:
                case AuditoriumFillOrder.WaitersVolumeAsc:
                    sorted = sorted.ThenBy(x => x.PlaceCount);
                    break;
            }

            var result = sorted.ToArray();
            for (var i = 0; i < result.Length; i++)
            {
                result[i].SortOrder = i + 1;
            }

            return result;
        }
    }
}
