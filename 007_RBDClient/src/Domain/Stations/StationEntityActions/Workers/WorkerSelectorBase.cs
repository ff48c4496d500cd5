/*
 * Base link of a chain of worker selectors. Each selector either handles a requested slot itself
 * or passes it along. By default a request runs down the chain, and null comes back once the chain
 * ends without any selector handling it.
 */
using System.Collections.Generic;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    #region WorkerSelectorBase

    public abstract class WorkerSelectorBase
    {
        private WorkerSelectorBase _nextHandler;

        #region Построение цепочки обработчиков

        /// <summary>
        /// Replaces only the immediate successor, so any selectors already linked after it are
        /// dropped.
        /// </summary>
        public void SetNext(WorkerSelectorBase nextHandler)
        {
            _nextHandler = nextHandler;
        }

        /// <summary>
        /// Appends the handler at the tail by recursing to the last link. It returns the head, so
        /// a.AddSelector(b).AddSelector(c) builds a→b→c.
        /// </summary>
        public WorkerSelectorBase AddSelector(WorkerSelectorBase handler)
        {
            if (_nextHandler != null)
                _nextHandler.AddSelector(handler);
            else
                _nextHandler = handler;
            return this;
        }

        #endregion
        #region Построение состава рабочего персонала

        public virtual WorkerEntitySeating GetWorker(IEnumerable<WorkerEntitySeating> workers,
                                                          WorkerRequiredEntity workerRequired)
        {
            if (_nextHandler != null)
            {
                return _nextHandler.GetWorker(workers, workerRequired);
            }
            return null;
        }

        #endregion
    }

    #endregion
}
