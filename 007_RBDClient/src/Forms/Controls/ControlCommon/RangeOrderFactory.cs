/*
 * Maps a numeric sort choice to one of five ordering routines over a grid view: 0 and 1 order by
 * registration date ascending and descending, 2 by duplication count, 3 by exam count and 4 by
 * registry count. Each routine uses the duplicate value and the lock flag as its leading keys.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System.Collections.Generic;

    using DevExpress.XtraGrid.Views.Grid;

    using RBD.Client.Common.Entity;

    public class RangeOrderFactory
    {
        public static Dictionary<int, RangeOrder> Range(int value, GridView view)
        {
            switch (value)
            {
                case 0:
                    {
                        return RangeOrderRegistrationDateASC.Range(view);
                    }
                case 1:
                    {
                        return RangeOrderRegistrationDateDESC.Range(view);
                    }
                case 2:
                    {
                        return RangeOrderDublicateDESC.Range(view);
                    }
                case 3:
                    {
                        return RangeOrderExamCountDESC.Range(view);
                    }
                case 4:
                    {
                        return RangeOrderParticipantExamCountDESC.Range(view);
                    }
            }
            // Any other value, for example -1 or 5, yields null rather than an exception, so the
            // result must be checked before use.
            return null;
        }
    }
}
