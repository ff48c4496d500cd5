/*
 * Carries a TechPortalClient to event handlers; the client is fixed by the only constructor, and
 * the private setter keeps handlers from replacing it.
 */
using System;

namespace RBD.Client.Services.TechnicalPortal
{
    /// <summary>Аргументы для операций с интернтом</summary>
    public class TechPortalEventArgs : EventArgs
    {
        #region Поля и свойства

        private TechPortalClient _portalClient;

        /// <summary>Техпортал</summary>
        public TechPortalClient PortalClient
        {
            get { return _portalClient; }
            private set { _portalClient = value; }
        }
        #endregion

        #region конструктор

        /// <summary>Конструктор</summary>
        /// <param name="portalClient">Техпортал</param>
        public TechPortalEventArgs(TechPortalClient portalClient)
        {
            // Stored as given; a null argument is not rejected here.
            PortalClient = portalClient;
        }

        #endregion
    }
}
