/*
 * Base of a linked chain of handlers over auditorium sets: each handler holds one link to the
 * next, and the default Handle passes the auditoriums along that link.
 */
namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    using System;
    using System.Collections.Generic;
    using RBD.Client.Domain.Stations.Entities;

    /// <summary>
    /// コマンド・チェーンにおいては、処理をハンドルするものがそのチェーンに属している。
    /// ハンドルできないときは「SetNext」で保存しているチェーン内の次のハンドラをコールして、
    /// 次のものにハンドルを託す。
    /// </summary>
    class BaseHandler
    {
        #region Fields (1)

        private BaseHandler _nextHandler;

        #endregion Fields

        #region Methods (3)

        /// <summary>
        /// Recurses to the tail and appends there, so adding A and then B builds this, A, B;
        /// SetNext instead overwrites the link and drops whatever followed it.
        /// </summary>
        public void AddHandler(BaseHandler handler)
        {
            if (_nextHandler != null)
                _nextHandler.AddHandler(handler);
            else
                _nextHandler = handler;
        }

        public virtual void Handle(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            // Reached when a handler at the end of the chain falls back to this base behaviour, so
            // input that no handler takes ends in an ApplicationException.
            if (_nextHandler == null)
            {
                throw new ApplicationException("Нет ");
            }

            _nextHandler.Handle(auditoriums);
        }

        public void SetNext(BaseHandler nextHandler)
        {
            _nextHandler = nextHandler;
        }

        #endregion Methods
    }
}
