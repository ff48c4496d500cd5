using RBD.Client.Components;
using RBD.Client.Domain;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Lockers
{
	/// <summary>
	/// Loads a cache in the constructor and reloads it on the first Check after Clear.
	/// </summary>
	public abstract class LockerBase
	{
		#region fields
		protected bool Reset;
		#endregion fields

		#region methods
		protected abstract void Fill();

		protected LockerBase()
		{
			// Runs the derived Fill before the derived constructor body, so Fill can rely only on
			// field initializers.
			Fill();
		}

		public virtual void Clear()
		{
			Reset = true;
		}

		protected void Check()
		{
			if (Reset)
			{
				Fill();
				Reset = false;
			}
		}
		#endregion methods
	}
}
