/*
 * Records creation, editing and deletion of station workers as audit entries shaped like
 * participant entries but without an exam list; null is returned when logging is disabled.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Domain;


namespace RBD.Client.Services.LogServices
{
    public class WorkerLogService : LogServiceBase
    {
        public static UsrData Edit(RbdStationWorkers worker)
        {
            return WriteLog(worker, RecordActionType.Edit);
        }

        public static UsrData New(RbdStationWorkers worker)
        {
            return WriteLog(worker, RecordActionType.New);
        }

        public static UsrData Delete(RbdStationWorkers worker)
        {
            return WriteLog(worker, RecordActionType.Delete);
        }

        private static UsrData WriteLog(RbdStationWorkers worker, RecordActionType recordActionType)
        {
            // Null here means nothing was logged, not an error; past this point Document and Fio
            // must be non-null.
            if (!CanWriteLog()) return null;

            var doc = CreateLogEntity<WorkerLogEntity>();
            doc.Id = worker.Id;
            doc.DocumentSeries = worker.Document.DocumentSeries;
            doc.DocumentNumber = worker.Document.DocumentNumber;
            doc.Surname = worker.Fio.Surname;
            doc.Name = worker.Fio.Name;
            doc.SecondName = worker.Fio.SecondName;
            doc.ActionType = (int)recordActionType;
            return CreateLogRow(doc, UsrDataType.Worker);
        }
    }
}
