/*
 * Extends IWorkerAppointType with a nullable selected subject and a selected exam wave string.
 */
using System;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public interface IWorkerAppointTemplate:IWorkerAppointType
	{
        Int32? SelectedSubject { get; }
        string SelectedExamWave { get; }

	}
}
