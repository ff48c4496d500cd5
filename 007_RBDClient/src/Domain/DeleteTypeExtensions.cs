using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    public static class DeleteTypeExtensions
    {
        /// <summary>
        /// Запись удалена: любой признак, кроме действующей записи (None), назначения на ППЭ
        /// (StationAppointment), блокировки (Locked) и блокировки по срокам внесения (BlockedByDate) —
        /// такие записи остаются в списках (см. RbdStations.Exists, ParticipantsPresenter.IsUpdateAllowed).
        /// </summary>
        public static bool IsDeleted(this DeleteType deleteType)
        {
            switch (deleteType)
            {
                case DeleteType.None:
                case DeleteType.StationAppointment:
                case DeleteType.Locked:
                case DeleteType.BlockedByDate:
                    return false;
            }
            return true;
        }
    }
}
