using System;
using RBD.Client.Domain;

namespace RBD.Client.Common.Entity
{
    public static class AuditoriumExamsItemExtension
    {
        /// <summary>
        /// Для AuditoriumExamsItem
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static AuditoriumExamsItemActionType ActionType(this AuditoriumExamsItem item)
        {
            return item.ActionType(false);
        }
        /// <summary>
        /// Для любых элементов, наследующих IAuditoriumExamsItem
        /// </summary>
        /// <param name="item"></param>
        /// <param name="forceUpdate">В случае если у элементов меняется только AppliedAuditoriumsPlacesCount, передавать false. 
        /// В остальных случаях передавать true. 
        /// true - означает, что таблица всегда обновится, независимо от того поменялись её данные или нет. работает медленнее.
        /// false - таблица обновится только если её вызвали в методе ActionType и её данные поменяли или StationsExamsID не пустой</param>
        /// <returns></returns>
        public static AuditoriumExamsItemActionType ActionType(this IAuditoriumAppointedItem item, bool forceUpdate)
        {
            // An existing row whose place count has dropped to zero is deleted.
            if (item.StationsExamsID != Guid.Empty && item.AppliedAuditoriumsPlacesCount == 0)
            {
                return AuditoriumExamsItemActionType.Delete;
            }

            // A new row with a nonzero place count is inserted. A new row with zero places is
            // never inserted.
            if (item.StationsExamsID == Guid.Empty && item.AppliedAuditoriumsPlacesCount != 0)
            {
                return AuditoriumExamsItemActionType.Insert;
            }

            // An existing row with places is updated only when it has changed or the update is
            // forced. For example, forceUpdate true always yields Update here.
            if (item.StationsExamsID != Guid.Empty && item.AppliedAuditoriumsPlacesCount != 0 && (item.HasChange || forceUpdate))
            {
                return AuditoriumExamsItemActionType.Update;
            }

            // Also reached for a new row with zero places, which is left alone.
            return AuditoriumExamsItemActionType.None;
        }
    }
}
