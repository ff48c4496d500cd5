/*
 * Supplies the order detail rows for one exam, processes reserved packs across such an array, and
 * filters rows by the view's detail parameters.
 */
using System.Collections.Generic;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Forms.StuffOrder.Detail.Providers
{
    public interface IStuffOrderProvider
    {
        /// <summary>
        /// Получить данные по отделам
        /// </summary>
        /// <param name="examGlobalId"></param>
        /// <returns></returns>
        StuffOrderDetailEntity[] GetDetails(int examGlobalId);
        void ProcessingReservedPacks(StuffOrderDetailEntity[] orderDetails);
        /// <summary>
        /// Filtering reads the IStuffOrderDetailParameters values, such as the Only flags and the
        /// selected ids.
        /// </summary>
        IEnumerable<StuffOrderDetailEntity> GetFilteredQuery(IEnumerable<StuffOrderDetailEntity> details, IStuffOrderDetailParameters parameters);
    }
}
