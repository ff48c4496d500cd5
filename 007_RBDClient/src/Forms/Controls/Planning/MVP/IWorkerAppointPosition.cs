/*
 * Write-only WorkerPosition, so an implementer receives a WorkerPositionCode but never exposes it
 * back.
 */
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public interface IWorkerAppointPosition
	{
		WorkerPositionCode WorkerPosition{set;}
	}
}
