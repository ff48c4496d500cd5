/*
 * Finds the C-sheet id for one complect. It prefers a sheet matching SheetFK_C, or ExchangedID
 * when SheetFK_C is null, within the same region. Failing that, for an exchanged complect, it uses
 * a DeleteType 3 sheet matched by Barcode_C.
 */
using RBD.Client.Domain.QueryObject;
using System;

namespace RBD.Client.Domain.Consolidation.Blanks
{
    public class SheetCIdByComplectQueryWhenPp : QueryObjectBase<Guid?>
    {
        public SheetCIdByComplectQueryWhenPp(Guid complectId)
        {
            this.ComplectId = complectId;
        }

        [Parameter]
        public Guid ComplectId { get; set; }

        protected override string GetQuery()

        {
            return @"                
                SELECT COALESCE(c1.SheetID, c2.SheetID)
                FROM  res_Complects cm
                    LEFT JOIN sht_Sheets_C c1 ON COALESCE(cm.SheetFK_C, cm.ExchangedID) = c1.SheetID AND c1.REGION = cm.REGION
                    LEFT JOIN sht_Sheets_C c2 ON  cm.ExchangedID IS NOT NULL AND c2.DeleteType = 3 AND cm.Barcode_C = c2.Barcode
                    WHERE cm.ComplectID = :ComplectId
                ";
        }
    }
}
