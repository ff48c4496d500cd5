/*
 * Ticks or unticks every row that the grid's default view counts. Only rows that implement
 * IChooseExtension are changed; other rows are skipped.
 */
namespace RBD.Client.Extensions
{
    using DevExpress.XtraGrid;
    using RBD.Common.Interfaces;

    public static class GridControlExtension
    {
        public static void SelectAllItems(this GridControl gcontrol)
        {
            ChangeGridSelection(gcontrol, true);
        }


        public static void UnselectAllItems(this GridControl gcontrol)
        {
            ChangeGridSelection(gcontrol, false);
        }


        private static void ChangeGridSelection(GridControl gcontrol, bool selection)
        {
            for (var i = 0; i < gcontrol.DefaultView.RowCount; i++)
            {
                var entity = gcontrol.DefaultView.GetRow(i) as IChooseExtension;
                if (entity != null)
                {
                    entity.Choose = selection;
                }
            }

            // Refreshes the grid after the flags change.
            gcontrol.RefreshDataSource();
        }
    }
}
