/*
 * Pairs a receiver's key code with the outcome of an export.
 */
using RBD.Client.BL;

namespace RBD.Client.Services.Export
{
    public class KeyExportResult
    {
        public KeyCode Receiver { get; set; }

        public ExportResult ExportResult { get; set; }
    }
}
