/*
 * Presenter that assigns and removes experts for exams chosen in the view's exam filter. The
 * constructor subscribes to the view's show, appoint and unappoint events. Each handler does its
 * work inside a WaitWindow dialog and then calls BuildLists, which reloads the unappointed and
 * appointed expert lists and the counters from the database. The exam filter and the selected main
 * subject are read from the view each time, so a handler uses whatever selection is current when
 * it runs.
 */
using System;
using System.Linq;

using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Experts;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
	public class ExpertAppointmentPresenter : Presenter<IExpertAppointment, UserControlBase>
	{
		public ExpertAppointmentPresenter(Type form)
			: base(form)
		{
			View.Appoint += View_Appoint;
			View.Unappoint += View_Unappoint;
			View.OnShow += View_OnShow;
		}

		/// <summary>
		/// Does nothing until the view has an exam filter, because BuildLists reads it without a
		/// null check.
		/// </summary>
		private void View_OnShow(object sender, EventArgs e)
		{
			if (View.ExamFilter != null)
			{
				EventHandler fromWorker = (a, b) => { BuildLists(); };
				var waitWind = new WaitWindow();

				waitWind.Add(WaitWindow.CallDelegateMethod.Synh, fromWorker);
				ShowDialog(waitWind);
			}
		}

		private void BuildLists()
		{
			// The EGE columns are toggled even when no main subject is selected.
			var isEgeExam = View.ExamFilter.TestType == TestTypeCode.Ege;
			View.SetEgeColumnsVisible(isEgeExam);

			if (View.SelectedMainSubject != null)
			{
				var areaIds = new Guid[0];
				var govIds = new Guid[0];

				// The government filter wins over the area filter. If the chosen type's list is
				// empty, both arrays stay empty and both queries get no ids for that type.
				if (View.ExamFilter.SelectedType == ExamMainFilterType.Government && View.ExamFilter.Governments.Any())
				{
					govIds = View.ExamFilter.Governments;
				}
				else if (View.ExamFilter.SelectedType == ExamMainFilterType.Area && View.ExamFilter.Areas.Any())
				{
					areaIds = View.ExamFilter.Areas;
				}

				View.Experts = new AllUnappointedExperts(
					View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value),
					areaIds,
					govIds, 
					View.AccordingPositionOnly, View.CheckVoiceAllowed).Execute();
				View.ExpertsOnExam = new AllAppointedExperts(
					View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value),
					areaIds, 
					govIds).Execute();
			}
			// The counters are refreshed even without a selected subject, and they use the whole
			// filter rather than the subject's exam.
			View.RegisteredParticipantsCount = RbdParticipantsExams.GetParticipantsCount(View.ExamFilter);
			View.ExpertsAppointedCount = RbdExpertsExams.FindByExam(View.ExamFilter.Exams).Length;
			View.LabourPerExpertCount();
		}

		private void View_Appoint(object sender, EventArgs e)
		{
			EventHandler fromWorker = (a, b) =>
				{
					if (View.SelectedMainSubject != null)
					{
						var exam = View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value);
						// This creates one assignment record per selected expert, each with its
						// own exam and expert lookup, in one transaction (outside one the session
						// keeps them unwritten).
						using (new TransactionScope())
						View.SelectedExperts.ForEach(x => new RbdExpertsExams
							{
								Exam = DatExams.Find(exam),
								Expert = RbdExperts.Find(x.ExpertID)
							}.Create());
					}
				};
			// The inserts run on the worker first, then the lists are rebuilt synchronously so the
			// view shows the new assignments.
			EventHandler fromWorkerFinished = (a, b) => { BuildLists(); };
			var waitWind = new WaitWindow();

			waitWind.Add(WaitWindow.CallDelegateMethod.Asynh, fromWorker);
			waitWind.Add(WaitWindow.CallDelegateMethod.Synh, fromWorkerFinished);
			ShowDialog(waitWind);
		}

		private void View_Unappoint(object sender, EventArgs e)
		{
			var ids = View.SelectedExpertsOnExam.Select(x => x.ExpertID).ToArray();

			// Ids are removed in batches of 2000, and each batch opens its own wait dialog. For
			// example, 4500 ids give batches of 2000, 2000 and 500.
			while (ids.Any())
			{
				var current = ids.Take(2000);
				UnappointExperts(current);
				ids = ids.Skip(2000).ToArray();
			}

			EventHandler fromWorkerFinished = (a, b) => { BuildLists(); };
			new WaitWindow(CurrentView)
				.AddSynh(fromWorkerFinished)
				.Execute();
		}

		private void UnappointExperts(System.Collections.Generic.IEnumerable<Guid> expertIds)
		{
			EventHandler fromWorker = (a, b) =>
			{
				// Matches the experts' assignments on any exam whose date equals the filter's date
				// as a "yyyy.MM.dd" string, not only the selected subject. ExamDate.Value throws
				// if the date is unset.
				var criteria = DetachedCriteria.For<RbdExpertsExams>()
				                               .Add(Restrictions.In("Expert.Id", expertIds.ToArray()))
				                               .CreateCriteria("Exam")
				                               .Add(Restrictions.Eq("ExamDate", View.ExamFilter.ExamDate.Value.ToString("yyyy.MM.dd")));
				var expertsExams = RbdExpertsExams.FindAll(criteria);

				RbdExpertsExams.DeleteAll(expertsExams.Select(x => x.Id));
			};
			var waitWind = new WaitWindow();

			waitWind.Add(WaitWindow.CallDelegateMethod.Asynh, fromWorker);
			ShowDialog(waitWind);
		}
	}
}
