using System;
using RBD.Client.Domain.Stations.AuditoriumBunches;

namespace RBD.Client.Forms.Dialogs.MVP
{
	/// <summary>
	/// Аргументы события для аудиторной группы
	/// </summary>
	public class BunchEventArgs : EventArgs
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public BunchEventArgs(AuditoriumBunchBase bunch)
		{
			// The bunch is fixed at construction and cannot be replaced by handlers.
			Bunch = bunch;
		}

		/// <summary>
		/// Аудиторная группа
		/// </summary>
		public AuditoriumBunchBase Bunch { get; private set; }
	}
}
