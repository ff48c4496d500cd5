using NHibernate;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Domain.Private.Queryes.Entities {
    /// <summary>
    /// Действие с ППЭ
    /// </summary>
    public interface IStationAction {
        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="station">Ппэ</param>
        void Execute(StationEntity station);
    }
}
