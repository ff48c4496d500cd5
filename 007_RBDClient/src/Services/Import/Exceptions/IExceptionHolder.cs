/*
 * Exposes collected ImportMessage errors. HasErrors is a separate member and is not derived from
 * Errors by this contract.
 */
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Exceptions
{
    public interface IExceptionHolder
    {
        bool HasErrors { get; }

        List<ImportMessage> Errors { get; }
    }
}
