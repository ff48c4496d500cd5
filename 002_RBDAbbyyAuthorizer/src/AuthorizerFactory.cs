/*
 * Returns an Authorizer55 when its constructor succeeds, and otherwise falls back to Authorizer,
 * whose own failures propagate to the caller.
 */
namespace RBD.AbbyyAuthorizer
{
    using System;

    public static class AuthorizerFactory
    {
        public static IAuthorizer Create(string serverName, string dbName) {
            try {
                return new Authorizer55(serverName, dbName);
            } catch (Exception) {
                return new Authorizer(serverName, dbName);
            }
        }
    }
}
