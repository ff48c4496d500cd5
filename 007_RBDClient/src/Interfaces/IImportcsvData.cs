/*
 * Reads the current region from a path and reports failure, success and messages that carry a bool
 * result through events.
 */
using System;
using RBD.Common.EventArgs;

namespace RBD.Client.Interfaces
{
    public interface IImportcsvData
    {
        void ReadCurrentRegion(string currentRegionPath);

        event EventHandler<CustomEventArgs<String>> OnFailed;
        event EventHandler<CustomEventArgs<String>> OnSuccess;
        event EventHandler<CustomHandlerOutValue<String, bool>> Message;
    }
}
