using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
	/// <summary>
	/// Класс создания/восстановления записи рабтника ППЭ
	/// </summary>
	public class WorkerCreator : BaseRecordCreator<RbdStationWorkers, IPPEWorkersCard>
	{
		/// <summary>
		/// Действия со списком найденых дубликатов
		/// </summary>
		protected override RbdStationWorkers[] GetDeletedDublicate() {
			// Workers are matched on the same name and document fields as participants, and the
			// base restore is used.
			return RbdStationWorkers.FindDeleted(View.Surname, View.WorkerName, View.SecondName, View.DocumentSeries, View.DocumentNumber);			
		}
	}
}
