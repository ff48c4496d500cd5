using System.Collections.Generic;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Forms.StuffOrder.Detail.Providers
{
    /// <summary>
    /// Основа поставщиков строк заявки на тиражирование: заявка, по которой поставщик отдает
    /// строки, резервы и фильтры.
    /// </summary>
    public abstract class StuffOrderBaseProvider : IStuffOrderProvider
    {
        protected StuffOrderBaseProvider(StuffOrderListEntity stuffOrder)
        {
            StuffOrder = stuffOrder;
        }

        /// <summary>
        /// Заявка
        /// </summary>
        protected StuffOrderListEntity StuffOrder { get; private set; }

        public abstract StuffOrderDetailEntity[] GetDetails(int examGlobalId);

        public abstract void ProcessingReservedPacks(StuffOrderDetailEntity[] orderDetails);

        public abstract IEnumerable<StuffOrderDetailEntity> GetFilteredQuery(IEnumerable<StuffOrderDetailEntity> details, IStuffOrderDetailParameters parameters);
    }

    /// <summary>
    /// Выбор поставщика строк для заявки: строки заявки ведутся по ППЭ.
    /// </summary>
    public static class StuffOrderProviderFactory
    {
        public static IStuffOrderProvider GetProvider(StuffOrderListEntity stuffOrder)
        {
            return new StuffOrderByStationProvider(stuffOrder);
        }
    }
}
