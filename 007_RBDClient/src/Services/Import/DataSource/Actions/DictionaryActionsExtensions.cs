/*
 * Lets callers run every method of IDictionaryActions by handing the interface type to
 * ExecuteAllMethodsInInterface.
 */
using RBD.Client.Extensions;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public static class DictionaryActionsExtensions
    {
        public static void ExecuteAll(this IDictionaryActions obj)
        {
            obj.ExecuteAllMethodsInInterface(typeof(IDictionaryActions));
        }
    }
}
