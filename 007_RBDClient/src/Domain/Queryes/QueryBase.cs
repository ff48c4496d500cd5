/*
 * Supplies the row-limiting SQL keyword, chosen on each call from the connection type of the
 * configuration service resolved from the container.
 */
using System;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Queryes
{
    public class QueryBase
    {
        public static string Top
        {
            get
            { 
                if (ConfigService.ConnectionType == RBD.Common.Enums.ConnectionType.Mssql)
                    return "TOP";
                else
                    return "first";
            }
        }

        /// <summary>
        /// SqlTop(5) yields "TOP 5" on Mssql and "first 5" on any other connection type.
        /// </summary>
        public static string SqlTop(int count)
        {
            return String.Format("{0} {1}", Top, count);
        }

        private static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
    }
}
