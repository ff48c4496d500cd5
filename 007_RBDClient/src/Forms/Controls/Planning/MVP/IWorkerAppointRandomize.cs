/*
 * Extends IWorkerAppointType with a read-only IsSelfMoyo flag.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public interface IWorkerAppointRandomize:IWorkerAppointType
	{
		bool IsSelfMoyo{get;}
	}
}
