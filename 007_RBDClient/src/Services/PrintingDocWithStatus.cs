using RBD.Client.Services.PrintingServices;

namespace RBD.Client.Services
{
    /// <summary>
    /// Класс, который хранит имя документа, отланного на печать и статус печать (в виде WmiPrintJobStatusMask)
    /// </summary>
    public class PrintingDocWithStatus
    {
        public PrintingDocWithStatus(string doc)
        {
            DocName = doc;
        }

        public string DocName { get; set; }
        public WmiPrintJobStatusMask DocStatus { get; private set; }

        /// <summary>
        /// Reads the status fresh from WmiService on each call; DocStatus keeps the value from the
        /// last call and is unset before the first.
        /// </summary>
        public void GetActualStatus()
        {
            DocStatus = WmiService.GetPrintJobStatusMask(DocName);
        }
    }
}
