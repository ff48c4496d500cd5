/*
 * Keeps one child presenter per auditorium bunch, adds each child's view to the list view and
 * passes the children's events outward. FillBunch rebuilds the whole list sorted by group name,
 * detaching the old children first, while AddBunch appends a single bunch. An edit request opens a
 * modal edit dialog chosen by bunch type. When that dialog reports a change, the matching child is
 * found by bunch id and refreshed before OnBunchChanged is raised. SetStationExams should come
 * before filling, since the stored ids are handed to each child when it is created.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.MVP;
using RBD.Common.Enums;
using System;
using RBD.Client.Domain.Stations;

namespace RBD.Client.Forms.Dialogs.MVP
{
	/// <summary>
	/// Презентер для списка аудиторных групп
	/// </summary>
	public class AuditoriumBunchListPresenter
	{
		/// <summary>Конструктор
		/// </summary>
		public AuditoriumBunchListPresenter(IAuditoriumBunchListView view)
		{
			_view = view;
			_bunchPresenters = new List<IAuditoriumGroupControlPresenter>();
		}

		/// <summary>
		/// Произошли изменения во вводах
		/// </summary>
		public event EventHandler OnPlacesReservedChanged;

		/// <summary>
		/// Удалить группу
		/// </summary>
		public event EventHandler<BunchEventArgs> OnDeleteBunch;

		/// <summary>
		/// Изменить группу
		/// </summary>
		public event EventHandler OnBunchChanged;

		/// <summary>
		/// Задать коды экзаменов ППЭ
		/// </summary>
		/// <param name="stationExamIds">Коды ЗГЭ</param>
		public void SetStationExams(int[] stationExamIds)
		{
			// The ids are only read when child presenters are created, so presenters already built
			// keep the earlier ids.
			_stationExamIds = stationExamIds;
		}


		/// <summary>
		/// Заполнить списком групп аудиторных вводов
		/// </summary>
		public void FillBunch(IEnumerable<AuditoriumBunchBase> bunches)
		{
			_view.ClearGroups();
			// Detaching handlers before clearing stops discarded presenters from still raising
			// events through this list.
			foreach (var oldPresenter in _bunchPresenters)
			{
				oldPresenter.OnPlacesReservedChanged -= presenter_OnPlacesReservedChanged;
				oldPresenter.OnDeleteBunch -= presenter_OnDeleteBunch;
				oldPresenter.OnEditBunch -= presenter_OnEditBunch;
			}
			_bunchPresenters.Clear();

			// Sorting by GroupName fixes the display order; AddBunch later appends without
			// re-sorting.
			foreach (var bunch in bunches.OrderBy(x => x.GroupName))
			{
				AddBunchWithCreatePresenter(bunch);
			}

			// Layout runs once after all groups are added rather than once per group.
			_view.SetupPositions();
		}

		void presenter_OnEditBunch(object sender, BunchEventArgs e)
		{
			// Standard bunches use the regular edit presenter; every other type goes to the limit
			// edit presenter, with the bunch cast to AuditoriumBunchSingleton.
			if (e.Bunch.BunchType == AuditoriumBunchType.Standard)
			{
				var presenter = new AuditoriumBunchEditPresenter(
					typeof (AuditoriumBunchEditForm),
					e.Bunch.Station,
					e.Bunch as AuditoriumBunch);
				presenter.OnBunchChanged += (bunch) => presenter_OnBunchChanged(bunch);
				// ShowDialog blocks until the dialog closes; any change arrives through the
				// handler subscribed above.
				presenter.CurrentView.ShowDialog();
			}
			else
			{
				var presenter = new AuditoriumBunchLimitEditPresenter(
					typeof (AuditoriumBunchEditForm),
					e.Bunch.Station,
					e.Bunch as AuditoriumBunchSingleton
					);
				presenter.OnBunchChanged += bunch => presenter_OnBunchChanged(bunch);
				presenter.CurrentView.ShowDialog();
			}
		}

		void presenter_OnBunchChanged(AuditoriumBunchBase bunch)
		{
			// Lookup is by bunch Id, so only a bunch added through FillBunch or AddBunch can be
			// refreshed; any other id throws.
			var presenter = _bunchPresenters.FirstOrDefault(x => x.BunchId == bunch.Id);
			if (presenter == null)
			{
				throw new ApplicationException(string.Format("Не найден презентер для группы {0}", bunch.Id));
			}
			presenter.RefreshData();
			if (OnBunchChanged != null)
			{
				OnBunchChanged(this, EventArgs.Empty);
			}
			return;
		}

		void presenter_OnDeleteBunch(object sender, BunchEventArgs args)
		{
			// The event is forwarded only when the sender is a child presenter; the args pass on
			// unchanged, with this presenter as sender.
			var presenter = sender as IAuditoriumGroupControlPresenter;
			if (presenter != null)
			{
				if (OnDeleteBunch != null)
				{
					OnDeleteBunch(this, args);
				}
			}
		}

		void presenter_OnPlacesReservedChanged(object sender, EventArgs e)
		{
			if (OnPlacesReservedChanged != null)
			{
				// The child sender is replaced by this presenter and the original args are
				// dropped.
				OnPlacesReservedChanged(this, EventArgs.Empty);
			}
		}

		// Создать презентер и добавить его в список
		void AddBunchWithCreatePresenter(AuditoriumBunchBase bunch)
		{
			// создать
			var presenter = AuditoriumGroupControlPresenterFactory.Create(bunch, _stationExamIds);
			_view.AddGroup(presenter.View);

			// подписаться
			presenter.OnPlacesReservedChanged += presenter_OnPlacesReservedChanged;
			presenter.OnDeleteBunch += presenter_OnDeleteBunch;
			presenter.OnEditBunch += presenter_OnEditBunch;

			// добавить в список
			_bunchPresenters.Add(presenter);
		}

		/// <summary>
		/// Добавить группу
		/// </summary>
		public void AddBunch(AuditoriumBunchBase bunch)
		{
			AddBunchWithCreatePresenter(bunch);
			// Needed here because AddBunchWithCreatePresenter adds the view without laying out the
			// list.
			_view.SetupPositions();
		}

		// интерейс для формы
		private readonly IAuditoriumBunchListView _view;

		// ЗГЭ для станции
		private int[] _stationExamIds;


		// создаваемые аудиторные группы
		private readonly List<IAuditoriumGroupControlPresenter> _bunchPresenters;
	}
}
