/*
 * Reads every valid grid row and returns the row handles ordered by duplicate value, then with
 * locked rows first, then by RegistrationDate from newest to oldest.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraGrid.Views.Grid;

    using RBD.Client.Common.Entity;

    public class RangeOrderRegistrationDateDESC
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
                // Each valid row must be a ParticipantDublicationItemExt whose RegistrationDate
                // boxes as DateTime; otherwise the unboxing cast in the sort throws.
                var row = view.GetRow(i) as ParticipantDublicationItemExt;

                var rangeOrder = new RangeOrder
                {
                    DublicateValue = row.DublicateValue, 
                    Value = row.RegistrationDate, 
                    IsLocked = row.IsLocked
                };
                d.Add(i, rangeOrder);
            }

            // Same keys as the ascending routine except the date, so among unlocked rows sharing a
            // duplicate value the latest registration comes first.
            var ordered = from x in d orderby x.Value.DublicateValue, x.Value.IsLocked descending, (DateTime) x.Value.Value descending select new { x.Key, x.Value };

            // Keys are the original row handles, added in sorted order.
            var retval = ordered.ToDictionary(x => x.Key, y => y.Value);

            return retval;
        }
    }
}
