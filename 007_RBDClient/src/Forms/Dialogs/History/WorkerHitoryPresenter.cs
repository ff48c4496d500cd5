/*
 * Collects a worker's change history from two log queries, one for the worker record and one for
 * their subject specializations, and shows it in a modal dialog. The constructor only stores the
 * worker id. Each ShowForm call runs both queries again and merges their difference items. It
 * titles the window with the Fio of the worker that RbdStationWorkers.Find returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using RBD.Client.Domain.Logging.Workers;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;


namespace RBD.Client.Forms.Dialogs.History
{
	/// <summary>
	/// Историяи изменений работника ППЭ
	/// </summary>
	public class WorkerHitoryPresenter : Presenter<IHitoryDialog, Form>
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public WorkerHitoryPresenter(Type form, Guid workerId)
			: base(form)
		{
			_workerId = workerId;
		}

		/// <summary>
		/// Показать историю
		/// </summary>
		public DialogResult ShowForm(IWin32Window owner)
		{
			var logItems = new List<LogDifferenceItem>();

			// логи работника
			var workerLogEntities = new WorkerLogQuery(_workerId).Execute();
			logItems.AddRange(
				workerLogEntities.ToLogDifferenceItems());

			// логи специализаций
			var workerSubjectsLogEntities = new WorkerSubjectLogQuery(_workerId).Execute();
			logItems.AddRange(
				workerSubjectsLogEntities.ToLogDifferenceItems());


			// Sorting the merged list interleaves the two sources by HistoryDate, newest first.
			// Without it, all worker entries would be followed by all specialization entries.
			View.History = logItems.OrderByDescending(x => x.HistoryDate).ToArray();
			CurrentView.Text = String.Format(@"История изменений работника ППЭ {0}",
				RbdStationWorkers.Find(_workerId).Fio);
			return CurrentView.ShowDialog(owner);
		}

		// ID работника
		private readonly Guid _workerId;
	}
}
