/*
 * Walks a control tree and gives every GridView of each GridControl found alternating row colours.
 */
using System;

using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
namespace RBD.Client.MVP
{
   /// <summary>
   /// Добавляет чересстрочность в гриды
   /// </summary>
   class GridParcer : IDisposable
   {
      /// <summary>
      /// Recurses depth first through child controls. A GridControl is styled, but its own children
      /// are not searched further.
      /// </summary>
      public void ParceTree(Control control)
      {
         if (control is GridControl)
         {
            foreach (GridView view in (control as GridControl).Views)
            {
               var app = view.Appearance;
               // Odd rows are plain white and even rows Gainsboro. Both BackColor2 values are also
               // white.
               app.OddRow.BackColor = app.OddRow.BackColor2 = Color.White;
               app.EvenRow.BackColor2 = Color.White;
               app.EvenRow.BackColor = Color.Gainsboro;
            }
         }
         else
         {
            foreach (Control item in control.Controls)
            {
               ParceTree(item);
            }
         }
      }

      void ControlAddedHandler(object sender, ControlEventArgs e)
      {
         var parent = sender as Control;
         if (parent == null) return;
         ParceTree(parent);
      }

      #region IDisposable Members

      public void Dispose()
      {
      }

      #endregion
   }
}
