using System;
using System.Collections.Generic;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Linq;
using RBD.Client.Forms.MVP;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Common.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Dialogs;

using Castle.ActiveRecord;

namespace RBD.Client.Services.OpenCard
{
	/// <summary>
	/// Общий функционал для открытия карточек по связям
	/// </summary>
	public class CardOpenCaller : ICardOpenCaller
	{
		#region Поля
		/// <summary>
		/// Список действий на кнопку
		/// </summary>
		protected Dictionary<string, EventHandler> ActionList;
		/// <summary>
		/// Контейнер для созданных на данный момент инстанс связанных объектов.
		/// </summary>
		private static Dictionary<Type, ICardOpenCaller> InstanceContainer = new Dictionary<Type, ICardOpenCaller>();
		/// <summary>
		/// контейнер для замока на поток для getInstance.
		/// </summary>
		private static object locker = new object();
		#endregion
		#region Конструктор/Свойства
		/// <summary>
		/// Конструктор
		/// </summary>
		public CardOpenCaller()
		{
			// Only the first open form is inspected: the loop always breaks after it, so Parent is
			// set only when that first form is the MDI container and otherwise stays null.
			foreach (Form form in Application.OpenForms)
				if (form is Form)
				{
					if ((form as Form).IsMdiContainer)
						Parent = form as Form;
					break;
				}

			// Each instance owns one dictionary that GetActionList overrides clear and refill, so
			// a returned list is only valid until the next call on the same instance.
			ActionList = new Dictionary<string, EventHandler>();
		}

		/// <summary>
		/// Обратный вызов, вызывается в случае ошибки
		/// </summary>
		public Action<string> OnErrorMessage { get; set; }

		/// <summary>
		/// Главное окно.
		/// </summary>
		protected Form Parent { get; set; }
		
		/// <summary>
		/// Контрол где идет вызов.
		/// </summary>
		protected Control ParentControl { get; set; }

		#endregion
		#region Методы

		/// <summary>
		/// открыть форму.
		/// </summary>
		/// <param name="formStartup">Стартовая форма.</param>
		/// <returns>форма.</returns>
		private IContentForm OpenContentForm(ContentFormStartup? formStartup)
		{
			// Every call builds and shows a new content form, so each access to FormSbor or
			// FormCertificates opens another window.
			ContentFormPresenter presenter = new ContentFormPresenter(typeof(ContentForm), formStartup);
			// With a null Parent the form is not attached to an MDI container and shows as a
			// top-level window.
			presenter.CurrentView.MdiParent = Parent;
			IContentForm formToReturn = presenter.CurrentView as IContentForm;
			if (formToReturn != null)
			{
				presenter.CurrentView.Show();
			}

			return formToReturn;
		}

		/// <summary>
		/// форма Сбор данных
		/// </summary>
		private IContentForm FormSbor
		{
			get { return OpenContentForm(null); }
		}

		/// <summary>
		/// форма Свидетельства
		/// </summary>
		private IContentForm FormCertificates
		{
			get { return OpenContentForm(ContentFormStartup.Certificates); }
		}

		/// <summary>
		/// Получить инстанс объекта данного типа.
		/// </summary>
		/// <param name="control">контрол, где вызвано действие.</param>
		/// <returns>Инстанс класса.</returns>
		public static ICardOpenCaller GetInstance(Control control)
		{
			// Instances are cached per concrete control type, not per control, so the first
			// control of a type decides the cached caller for all later ones.
			Type type;

			// тяжелый вариант, необходимо одноповточный и потокобезопаный.
			lock (locker)
			{
				type = control.GetType();
				if (!InstanceContainer.ContainsKey(type))
				{
					// ParticipantCardOpenCaller keeps the control it was created for, so later
					// controls of the same type share a caller whose ParentControl is that first
					// control.
					if (control is ParticipantsControl || control is ParticipantsSearchControl)
					{
						// Если карточка была ранее не создана
						// создаем новый экземпляр.
						InstanceContainer.Add(type, new ParticipantCardOpenCaller(control));
					}

					if (control is YOCardControl)
					{
						InstanceContainer.Add(type, new SchoolCardOpenCaller());
					}

					if (control is PPECardControl)
					{
						InstanceContainer.Add(type, new PPECardOpenCaller());
					}

					if (control is PPEWorkersCardControl)
					{
						InstanceContainer.Add(type, new WorkerCardOpenCaller());
					}

					if (control is ExpertsCardControl)
					{
						InstanceContainer.Add(type, new ExpertsCardCaller());
					}
				}

				// A control type with no specific caller is never cached, so each call gets a
				// fresh base caller whose action list stays empty.
				if (InstanceContainer.ContainsKey(type))
					return InstanceContainer[type];
			}

			return new CardOpenCaller();
		}

		/// <summary>
		/// Получить список вызываемых действий.
		/// </summary>
		/// <param name="sender">Объект для которого вызывается метод.</param>
		/// <returns>Список для выпадающего меню.</returns>
		public virtual Dictionary<string, EventHandler> GetActionList(object sender)
		{
		    return ActionList;
		}

        /// <summary>
        /// Adds a no-op placeholder item when nothing was added, so the menu never shows up empty;
        /// the placeholder sits in ActionList until the next Clear.
        /// </summary>
        protected Dictionary<string, EventHandler> ActionListNonEmpty
        {
            get
            {
                if (ActionList.Count == 0)
                    ActionList.Add("Нет связей", (s, e) => { });

                return ActionList;
            }
        }

		/// <summary>
		/// Получить интерфейс записи информации о коде ОО.
		/// </summary>
		protected static IKeyCode Key
		{
			get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
		}

		/// <summary>
		/// Получить конфиг файл.
		/// </summary>
		protected static IConfigService ConfigService
		{
			get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
		}

		#region OpenMethods

		/// <summary>
		///  открыть ОО.
		/// </summary>
		/// <param name="schoolId">ID ОО.</param>
		public void OpenSchool(Guid schoolId)
		{
			// TryFind gives null for an unknown id, and the overload below then does nothing.
			OpenSchool(RbdSchools.TryFind(schoolId));
		}

		/// <summary>
		///  открыть ОО.
		/// </summary>
		/// <param name="school">ОО.</param>
		public void OpenSchool(RbdSchools school)
		{
			if (school != null)
				FormSbor.OpenSchool(school.Id, school.Government.Id);
		}

		/// <summary>
		/// открыть ППЭ.
		/// </summary>
		/// <param name="stationId">ID ППЕ.</param>
		public void OpenStation(Guid stationId)
		{
			// Find is used here instead of TryFind, so an unknown id does not reach the null check
			// below as null.
			OpenStation(RbdStations.Find(stationId));
		}

		/// <summary>
		/// открыть ППЭ.
		/// </summary>
		/// <param name="station">ППЭ.</param>
		public void OpenStation(RbdStations station)
		{
			if (station != null)
				FormSbor.OpenPPE(station.Id, station.Government.Id);
		}

		/// <summary>
		///  открыть работника ППЭ.
		/// </summary>
		/// <param name="workerId">ID работика ППЕ.</param>
		public void OpenWorker(Guid workerId)
		{
			OpenWorker(RbdStationWorkers.TryFind(workerId));
		}

		/// <summary>
		/// открыть работника ППЭ.
		/// </summary>
		/// <param name="worker">Работник ППЕ.</param>
		public void OpenWorker(RbdStationWorkers worker)
		{
			// A worker without a government is still opened, with a null government id.
			if (worker != null)
				FormSbor.OpenPPEWorker(
						worker.Id,
						worker.Government != null
							? (Guid?)worker.Government.Id
							: (Guid?)null);
		}

		/// <summary>
		/// Открыть участника экзамена.
		/// </summary>
		/// <param name="participantId">ID участника экзамена.</param>
		public void OpenParticipant(Guid participantId)
		{
			OpenParticipant(RbdParticipants.TryFind(participantId));
		}

		/// <summary>
		/// Открыть участника экзамена.
		/// </summary>
		/// <param name="participant">Участник экзамена.</param>
		public void OpenParticipant(RbdParticipants participant)
		{
			if (participant != null)
				FormSbor.OpenParticipant(participant.Id, participant.SchoolRegistration.Id);
		}

		/// <summary>
		/// Открыть эксперта.
		/// </summary>
		/// <param name="expertId">ID эксперта.</param>
		public void OpenExpert(Guid expertId)
		{
			// The id is passed on unchecked, so a form opens even for an id with no matching
			// record.
			FormSbor.OpenExpert(expertId);
		}

		/// <summary>
		/// Открыть эксперта.
		/// </summary>
		/// <param name="expert">Эксперт.</param>
		public void OpenExpert(RbdExperts expert)
		{
			if (expert != null)
				OpenExpert(expert.Id);
		}

		/// <summary>
		/// Открыть МСУ.
		/// </summary>
		/// <param name="governmentId">ID МСУ.</param>
		public void OpenGovernment(Guid governmentId)
		{
			FormSbor.OpenMOYO(governmentId);
		}

		/// <summary>
		/// Открыть МСУ.
		/// </summary>
		/// <param name="government">МСУ.</param>
		public void OpenGovernment(RbdGovernments government)
		{
			if (government != null)
				OpenGovernment(government.Id);
		}

		/// <summary>
		/// Открыть АТЕ.
		/// </summary>
		/// <param name="areaId">ID АТЕ.</param>
		public void OpenArea(Guid areaId)
		{
			FormSbor.OpenATE(areaId);
		}

		/// <summary>
		/// Открыть АТЕ.
		/// </summary>
		/// <param name="area">АТЕ.</param>
		public void OpenArea(RbdAreas area)
		{
			if (area != null)
				OpenArea(area.Id);
		}

		/// <summary>
		/// Открыть ППОИ.
		/// </summary>
		/// <param name="ppoiId">ID ППОИ.</param>
		public void OpenPpoi(Guid ppoiId)
		{
			FormSbor.OpenPpoi(ppoiId);
		}

		/// <summary>
		/// Открыть ППОИ.
		/// </summary>
		/// <param name="ppoi">ППОИ.</param>
		public void OpenPpoi(RbdPCenters ppoi)
		{
			if (ppoi != null)
				OpenPpoi(ppoi.Id);
		}

		/// <summary>
		/// Открыть список работников но шаблону.
		/// </summary>
		/// <param name="schoolId">ID ОО.</param>
		public void OpenWorkerList(Guid schoolId)
		{
			RbdStationWorkers[] workers = RbdStationWorkers.FindBySchoolRelation(schoolId);

			// Each worker's government id is taken and duplicates are removed, so several workers
			// under one government give one entry.
			if (workers != null)
				FormSbor.OpenWorkerList(
					workers.Select(x => (Guid?)x.Government.Id)
						.Distinct(),
					schoolId);
		}

		/// <summary>
		/// Открыть список экспертов но шаблону.
		/// </summary>
		/// <param name="school">Открыть список экспертов по шаблону.</param>
		public void OpenExpertList(RbdSchools school)
		{
            FormSbor.OnOpenExpertList(school);
		}

		/// <summary>
		/// Открыть список участников по ОО.
		/// </summary>
		/// <param name="schoolId">ID ОО.</param>
		public void OpenParticipantList(Guid schoolId)
		{
			// A null participant id opens the participant list of the given school instead of one
			// card.
			FormSbor.OpenParticipant(null, schoolId);
		}

		/// <summary>
		/// Открыть дубли участников
		/// </summary>
		/// <param name="participantId">ID участника</param>
		/// <param name="isReadOnly">Режим чтения</param>
		public void OpenParticipantDublicates( Guid participantId, bool isReadOnly )
		{
			ParticipantDublicatesPresenter presenter =
				new ParticipantDublicatesPresenter( typeof ( ParticipantDublicatesDialog ), participantId, isReadOnly );

			// The refresh of the duplicates dialog is wired only when the caller was created for a
			// ParticipantsControl.
			ParticipantsControl pc = ParentControl as ParticipantsControl;

			if (pc != null)
				presenter.Refresh += pc.RaiseEventRefresh;

			presenter.CurrentView.ShowDialog();
		}

	    /// <summary>
	    /// Открыть диалог регистрации участника во всех ОО
	    /// </summary>
	    /// <param name="participantId">ID участника</param>
	    /// <param name="isOyLeafSelected">Включены ли дубликаты из других ОУ</param>
	    public void OpenParticipantAllSchools(Guid participantId, bool isOyLeafSelected)
	    {
            var participant = RbdParticipants.TryFind(participantId);

            if (participant != null)
            {
                var presenter = new AllRegPlacesPresenter(typeof (AllRegPlacesDialog), participantId, isOyLeafSelected)
                {
                    PrioritySchoolId = participant.SchoolRegistration.Id,
                    SchoolParticipantsIds = participant.SchoolParticipants.Select(x=>x.School.Id).ToArray()
                };
                // Changes are written only when the dialog returns OK; any other result leaves the
                // participant untouched.
                if (presenter.CurrentView.ShowDialog() == DialogResult.OK)
                {
                    // The priority school chosen in the dialog becomes the registration school
                    // before the school list is updated, and both are flushed together.
                    participant.SchoolRegistration = RbdSchools.TryFind(presenter.PrioritySchoolId);
                    participant.UpdateSchoolParticipants(presenter.SchoolParticipantsIds);

                    participant.SaveAndFlush();
                }
            }
	    }

	    /// <summary>
		/// Открыть печатную форму свидетельства.
		/// </summary>
		/// <param name="certId">ID свиделельства</param>
		public void OpenRbdCertificate(Guid certId)
		{
			FormCertificates.OpenRbdCertificate(certId);
		}


		#endregion

		#endregion

	    public virtual void OpenSearchResult(Guid[] searchResult)
	    {
            XtraMessageBox.Show(Parent, "Метод не реализован.");
	    }
	}
}
