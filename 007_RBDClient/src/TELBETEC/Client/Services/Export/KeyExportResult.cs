using TELBETEC.Client.BL;

namespace TELBETEC.Client.Services.Export
{
    /// <summary>
    /// Pairs an export outcome with the receiver key it concerns.
    /// </summary>
    public class KeyExportResult
    {
        public KeyCode Receiver { get; set; }

        public ExportResult ExportResult { get; set; }
    }
}
