/*
 * Hands out the exam repair script set behind its base type.
 */
namespace RBD.Client.Services.ValidateChecker
{
    public static class QueryRepairScriptsFactory
    {
        public static QueryRepairScripts Create()
        {
            return new EgeQueryRepairScripts();
        }
    }
}
