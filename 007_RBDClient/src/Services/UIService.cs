/*
 * Passes refresh notifications between views. RefreshFormsData takes the view whose data changed
 * and raises the refresh events of the other views that show related data, depending on which view
 * interfaces it implements. The checks are separate ifs, so a view implementing several interfaces
 * triggers every matching group, and one event can fire more than once per call. Subscribers
 * reload on their event. Events without subscribers are skipped through null checks.
 */
using System;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.Dialogs.Export.MVP;
using RBD.Client.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Services {

  /// <summary>
  /// Сервис пользовательского интерфейса
  /// </summary>
  public class UIService : IUIService {
    public event EventHandler ParticipantsPPEAppointmentRefresh;
    public event EventHandler PPEAppointmentExamRefresh;
    public event EventHandler WorkersAppointmentExamRefresh;
    public event EventHandler AuditoriumsAppointmentExamRefresh;
    /// <summary>
    /// Starts with an empty handler, so it is non-null even when no view subscribes.
    /// </summary>
    public event EventHandler AutomaticSeatingRefresh = delegate { };
    public event EventHandler ParticipantsPPEAppointmentMatrixRefresh;
    public event Action RefreshSchoolCard;
    public event Action RefreshWorkerCard;
    public event Action ParticipantCard;

    /// <summary>
    /// T serves only for the interface tests below, which check the argument's runtime type. A null
    /// argument matches no group and raises nothing.
    /// </summary>
    public void RefreshFormsData<T>(T type) where T : IView{
      // A change in the PPE workers card refreshes only the workers' exam appointment view.
      if (type is IPPEWorkersCard) {
        if (WorkersAppointmentExamRefresh != null) WorkersAppointmentExamRefresh(this, new EventArgs());
      }
      // A change in participant PPE appointment refreshes exam, auditorium and matrix views.
      if (type is IParticipantsPPEAppointment) {
        if (PPEAppointmentExamRefresh != null) PPEAppointmentExamRefresh(this, new EventArgs());
        if (AuditoriumsAppointmentExamRefresh != null) AuditoriumsAppointmentExamRefresh(this, new EventArgs());
        if (ParticipantsPPEAppointmentMatrixRefresh != null) ParticipantsPPEAppointmentMatrixRefresh(this, new EventArgs());
      }
      if (type is IWorkersPPEAppointment) {
        if (PPEAppointmentExamRefresh != null) PPEAppointmentExamRefresh(this, new EventArgs());
      }
      // A change in PPE exam appointment touches every appointment view, so five events fire,
      // including PPEAppointmentExamRefresh.
      if (type is IPPEAppointmentExam) {
        if (ParticipantsPPEAppointmentRefresh != null) ParticipantsPPEAppointmentRefresh(this, new EventArgs());
        if (WorkersAppointmentExamRefresh != null) WorkersAppointmentExamRefresh(this, new EventArgs());
        if (AuditoriumsAppointmentExamRefresh != null) AuditoriumsAppointmentExamRefresh(this, new EventArgs());
        if (ParticipantsPPEAppointmentMatrixRefresh != null) ParticipantsPPEAppointmentMatrixRefresh(this, new EventArgs());
        if (PPEAppointmentExamRefresh != null) PPEAppointmentExamRefresh(this, new EventArgs());
      }
      // The matrix and auditorium appointment views both refresh the PPE exam view and the
      // participant appointment view.
      if (type is IParticipantsPPEAppointmentMatrix || type is IAuditoriumsAppointmentExam) {
        if (PPEAppointmentExamRefresh != null) PPEAppointmentExamRefresh(this, new EventArgs());
        if (ParticipantsPPEAppointmentRefresh != null) ParticipantsPPEAppointmentRefresh(this, new EventArgs());
      }
      // Automatic seating and the PPE card change broad data. Every EventHandler event except
      // AutomaticSeatingRefresh fires, followed by all three card refresh actions.
      if (type is IAutomaticSeating || type is IPPECard) {
        if (PPEAppointmentExamRefresh != null) PPEAppointmentExamRefresh(this, new EventArgs());
        if (ParticipantsPPEAppointmentRefresh != null) ParticipantsPPEAppointmentRefresh(this, new EventArgs());
        if (WorkersAppointmentExamRefresh != null) WorkersAppointmentExamRefresh(this, new EventArgs());
        if (AuditoriumsAppointmentExamRefresh != null) AuditoriumsAppointmentExamRefresh(this, new EventArgs());
        if (ParticipantsPPEAppointmentMatrixRefresh != null) ParticipantsPPEAppointmentMatrixRefresh(this, new EventArgs());
        if (RefreshSchoolCard != null) RefreshSchoolCard();
        if (ParticipantCard != null) ParticipantCard();
        if (RefreshWorkerCard != null) RefreshWorkerCard();
      }
      if (type is IAuditoriumsAppointmentDialog) {
        if (AuditoriumsAppointmentExamRefresh != null) AuditoriumsAppointmentExamRefresh(this, new EventArgs());
      }
      // Export is the only case that raises AutomaticSeatingRefresh.
      if (type is IExportView) {
        if (AutomaticSeatingRefresh != null) AutomaticSeatingRefresh(this, new EventArgs());
      }
    }
  }
}
