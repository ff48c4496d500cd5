/*
 * Thrown by Authorize when the module reports the cannot-open-database login code.
 */
using System;

namespace RBD.AbbyyAuthorizer {
    public class CannotOpenDatabaseRequestedByTheLoginException : ApplicationException {
        public CannotOpenDatabaseRequestedByTheLoginException() : base() {}
    }
}
