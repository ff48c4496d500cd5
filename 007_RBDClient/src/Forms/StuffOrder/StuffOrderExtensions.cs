/*
 * Builds a text fingerprint of order detail lines.
 */
using RBD.Client.Domain.StuffOrder.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RBD.Client.Forms.StuffOrder
{
  public static class StuffOrderExtensions
  {
    public static string GetHashString(this IEnumerable<StuffOrderDetailEntity> stuffOrderDetails)
    {
      var s = new StringBuilder();
      // Lines are sorted by station and lines with zero volume are skipped; e.g. station 5,
      // quantities 2 and 3, recommended 1, manual 0 gives "5-2-3-1-0;". Empty input gives "".
      foreach (var stuffOrderDetail in stuffOrderDetails.OrderBy(x => x.StationCode).Where(x => x.TotalPackVolume != 0))
      {
        s.AppendFormat("{0}-{1}-{2}-{3}-{4};", stuffOrderDetail.StationCode, stuffOrderDetail.Quantity1, stuffOrderDetail.Quantity2, stuffOrderDetail.RecomQuery, stuffOrderDetail.ManualQuery);
      }
      return s.ToString();
    }
  }
}
