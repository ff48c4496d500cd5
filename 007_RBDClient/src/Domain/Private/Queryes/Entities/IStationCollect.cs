using Castle.Windsor;
using NHibernate;
using NHibernate.Connection;
using NHibernate.Exceptions;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Stations;

namespace RBD.Client.Domain.Private.Queryes.Entities {
    /// <summary>
    /// Действие с ППЭ
    /// </summary>
    public interface IStationCollect<T> {
        /// <summary>
        /// Выполнить запрос
        /// </summary>
        /// <param name="station">Ппэ</param>
        T Collect(StationEntity station);

    }
}
