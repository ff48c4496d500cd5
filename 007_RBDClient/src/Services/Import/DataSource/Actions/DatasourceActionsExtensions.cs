/*
 * Gives each of five action interfaces an ExecuteAll extension that hands the receiver and that
 * interface's Type to ExecuteAllMethodsInInterface, so a caller can run a whole action set with
 * one call.
 */
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public static class DatasourceActionsExtensions
    {
        /// <summary>
        /// The overload is chosen at compile time, so an object typed as a class that implements
        /// two of these interfaces makes ExecuteAll ambiguous until it is cast to the wanted
        /// interface.
        /// </summary>
        public static void ExecuteAll(this IDictionaryActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(IDictionaryActions));
        }

        public static void ExecuteAll(this ISborActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(ISborActions));
        }

        public static void ExecuteAll(this IPlanningActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(IPlanningActions));
        }

        public static void ExecuteAll(this IGiaDataCollectActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(IGiaDataCollectActions));
        }

        public static void ExecuteAll(this ICorrectionIdsActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(ICorrectionIdsActions));
        }
    }
}
