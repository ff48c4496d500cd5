/*
 * Event data for the outcome of a portal operation: a TechPortalResult fixed at construction plus
 * an optional untyped payload that handlers must cast to whatever type the raising code supplied.
 */
using System;

namespace RBD.Client.Services.TechnicalPortal
{
    /// <summary>Аргументы для результата выполнения операции с порталом</summary>
    public class TechPortalResultEventArgs : EventArgs
    {
        #region Поля и свойства

        private TechPortalResult _result;
        private object _data;

        /// <summary>Результат</summary>
        public TechPortalResult Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        /// <summary>Данные</summary>
        public object Data
        {
            get { return this._data; }
            // Unlike Result, Data has a public setter, so a handler can replace the payload after
            // construction.
            set { this._data = value; }
        }
        #endregion

        #region Конструктор

        /// <summary>Конструктор</summary>
        /// <param name="result">Результат</param>
        public TechPortalResultEventArgs(TechPortalResult result)
        {
            // This overload leaves Data null.
            Result = result;
        }
        public TechPortalResultEventArgs(TechPortalResult result, object data)
        {
            this.Result = result;
            this.Data = data;
        }
        #endregion
    }
}
