using System;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Names the task panel that the main content form opens at startup.
    /// </summary>
    public enum ContentFormStartup
    {
        Federal,
        Region,
        Participants,
        PPE,
        PPEWorkers,
        Experts,
        Admin,
        Appeals,
        Results,
        Blanks,
        Certificates,
        School,
        SchoolGovernment,
        ResultsOpus,
        BlanksOpus
    }

    /// <summary>
    /// Child windows of the main form carry a FormId, so the main form can tell open instances
    /// apart.
    /// </summary>
    public interface IChildOfMainForm
    {
        Guid FormId { get; set; }
    }

    /// <summary>
    /// Main content window; the Open methods switch the active content to an editor for the given
    /// record id.
    /// </summary>
    public interface IContentForm : IView, IChildOfMainForm
    {
        RbdCurrentRegion[] VALNORENList { set; }

        void ShowAdministrativeTab_ReportValidator();

        void ShowParticipantsTab();

        /// <summary>
        /// A null participant id opens the list of the given school instead of a single
        /// participant.
        /// </summary>
        void OpenParticipant(Guid? participantItem, Guid schoolId);

        void OpenMOYO(Guid moyoId);

        void OpenATE(Guid ateId);

        /// <summary>
        /// The moyo id is nullable, so a station can be opened without a governing body context.
        /// </summary>
        void OpenPPE(Guid ppeId, Guid? moyoId);

        /// <summary>
        /// A null moyo id is allowed here, the same as in OpenPPE.
        /// </summary>
        void OpenPPEWorker(Guid worker, Guid? moyoId);

        void OpenPpoi(Guid pcCenterId);

        /// <summary>
        /// Expands the participant tree node for this school without opening an editor.
        /// </summary>
        void ExpandParticipantItem(Guid schoolId);

        #region Свойства

        /// <summary>
        /// Returned as object because the active view can be any kind of control.
        /// </summary>
        object CurrentActiveView { get; }

        /// <summary>
        /// Команда на открытие экрана с Участниками
        /// </summary>
        ContentFormStartup? FormStartupItem { get; set; }

        #endregion Свойства

        #region Методы

        /// <summary>
        /// Развернуть панель Панели задач
        /// </summary>
        /// <param name="contentFormStartup"></param>
        void ExpandTab(ContentFormStartup contentFormStartup);

        /// <summary>
        /// Создает контрол
        /// </summary>
        /// <param name="view">Тип контрола</param>
        void CreateContentControl<TU>(TU view)
            where TU : UserControl;

        /// <summary>
        /// Метод перед завершением загрузки формы,
        /// который освобождает все подписки в контенов
        /// </summary>
        void ShowWithDetachEvents();

        /// <summary>
        /// Открывает форму с полным описанием школы
        /// </summary>
        /// <param name="school">ID школы</param>
        void OpenSchool(Guid school, Guid MoyoCode);

        /// <summary>
        /// Открывает форму с описанием сертификата
        /// </summary>
        /// <param name="certId">ID сертификата</param>
        void OpenRbdCertificate(Guid certId);

        /// <summary>
        /// Открывает список работников
        /// </summary>
        /// <param name="schoolId">ID школы</param>
        void OpenWorkerList(System.Collections.Generic.IEnumerable<Guid?> goverments, Guid schoolId);

        /// <summary>
        /// Открывает окно со списком экспертов
        /// </summary>
        void OnOpenExpertList(RbdSchools school);

        /// <summary>
        /// Открывает окно с эдитором эксперта
        /// </summary>
        /// <param name="expertId">Идентификатор эксперта</param>
        void OpenExpert(Guid expertId);

        /// <summary>
        /// Возвращает использукмый контейнер с кнопками тулбара
        /// </summary>
        IContentToolbar Toolbar { get; }

        #endregion Методы
    }
}
