/*
 * Same members as IWorkerAppointAttach but a separate type, so one cannot stand in for the other.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public interface IWorkerAppointSchool : IWorkerAppointType, IWorkerAppointPosition
	{
		bool IsSetAllWorker{get;}
	}
}
