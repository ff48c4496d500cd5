/*
 * Combines IWorkerAppointType and IWorkerAppointPosition and adds a read-only IsSetAllWorker flag.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public interface IWorkerAppointAttach:IWorkerAppointType, IWorkerAppointPosition
	{
		bool IsSetAllWorker{get;}
	}
}
