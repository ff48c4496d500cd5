/*
 * Reads every valid grid row and returns the row handles ordered by duplicate value, then with
 * locked rows first, then by RegistryCount from highest to lowest.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraGrid.Views.Grid;

    using RBD.Client.Common.Entity;

    public class RangeOrderParticipantExamCountDESC
    {
        public static Dictionary<int, RangeOrder> Range(GridView view)
        {
            var d = new Dictionary<int, RangeOrder>();
            for (int i = 0; i < view.RowCount; i++)
            {
                if (!view.IsValidRowHandle(i))
                {
                    continue;
                }
                // Each valid row must be a ParticipantDublicationItemExt, and RegistryCount must
                // box as int for the cast used in sorting.
                var row = view.GetRow(i) as ParticipantDublicationItemExt;

                var rangeOrder = new RangeOrder
                {
                    DublicateValue = row.DublicateValue, 
                    Value = row.RegistryCount, 
                    IsLocked = row.IsLocked
                };
                d.Add(i, rangeOrder);
            }

            // Example: handles 0 {"B", unlocked, 3}, 1 {"A", unlocked, 2} and 2 {"A", unlocked, 7}
            // sort to 2, 1, 0, with "A" before "B" and then higher counts first.
            var ordered = from x in d orderby x.Value.DublicateValue, x.Value.IsLocked descending, (int) x.Value.Value descending select new { x.Key, x.Value };

            // Insertion follows the sorted sequence; keys remain the original row handles.
            var retval = ordered.ToDictionary(x => x.Key, y => y.Value);

            return retval;
        }
    }
}
