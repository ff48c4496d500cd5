/*
 * Reads every valid grid row and returns the row handles ordered by duplicate value, then with
 * locked rows first, then by RegistrationDate from oldest to newest.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraGrid.Views.Grid;

    using RBD.Client.Common.Entity;

    public class RangeOrderRegistrationDateASC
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

                // Each valid row must be a ParticipantDublicationItemExt, and RegistrationDate
                // must box as DateTime, since a null or other type fails the cast in the sort.
                var row = view.GetRow(i) as ParticipantDublicationItemExt;

                var rangeOrder = new RangeOrder
                {
                    DublicateValue = row.DublicateValue, 
                    Value = row.RegistrationDate, 
                    IsLocked = row.IsLocked
                };
                d.Add(i, rangeOrder);
            }

            // Only the date key is ascending here; for two rows with the same duplicate value, a
            // locked row with a later date still precedes an unlocked row with an earlier one.
            var ordered = from x in d orderby x.Value.DublicateValue, x.Value.IsLocked descending, (DateTime) x.Value.Value select new { x.Key, x.Value };

            // Filled in sorted order, with row handles as keys.
            var retval = ordered.ToDictionary(x => x.Key, y => y.Value);

            return retval;
        }
    }
}
