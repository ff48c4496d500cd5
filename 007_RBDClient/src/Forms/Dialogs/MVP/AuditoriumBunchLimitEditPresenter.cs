/*
 * Edits a one-auditorium group through the IAuditoriumBunchEdit view in its limited mode. While
 * editing, the view holds the chosen auditorium in WrittenAuditorium. Loading, adding or deleting
 * changes that value, then RebuildAuditoriumList refills the candidate list and
 * RecalcSummaryVolume updates the volume. The bunch itself changes only in View_OnSave, after its
 * checks and, when it has appointments, after they are cleared. OnBunchChanged is raised after the
 * form closes.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Группа из одной аудитории для участников с ОВЗ (AuditoriumBunchSingleton): форма группы
    /// в виде для ОВЗ (SetupForLimit), аудитория — в месте письменной части; по умолчанию в
    /// списке только аудитории с ОВЗ, флаг «обычные» добавляет остальные.
    /// </summary>
    public class AuditoriumBunchLimitEditPresenter : Presenter<IAuditoriumBunchEdit, System.Windows.Forms.Form>
    {
        private readonly StationEntity _station;
        private readonly AuditoriumBunchSingleton _bunch;

        /// <summary>
        /// Raised once after a successful save, with the changed bunch. It has no default handler,
        /// so it is null-checked before the call.
        /// </summary>
        public event Action<AuditoriumBunchSingleton> OnBunchChanged;

        public AuditoriumBunchLimitEditPresenter(Type form, StationEntity station, AuditoriumBunchSingleton bunch)
            : base(form)
        {
            _station = station;
            _bunch = bunch;
            // SetupForLimit runs before any handler is attached and before the view's Load fires.
            View.SetupForLimit();
            View.Load += View_Load;
            View.OnAuditoriumFilterChanged += (a, b) => RebuildAuditoriumList();
            View.OnAddAuditorium += View_OnAddAuditorium;
            // Deleting clears the choice, so the removed auditorium returns to the candidate list
            // and the volume drops to 0.
            View.OnDeleteWritten += (a, b) => { View.WrittenAuditorium = null; RebuildAuditoriumList(); RecalcSummaryVolume(); };
            View.OnSave += View_OnSave;
            // Only auditoriums with an empty BuzyDescription can be chosen, even when ShowBusy
            // puts busy ones in the list.
            View.CanChooseAuditorium += (a, e) => e.CanChoose = string.IsNullOrEmpty(e.Auditorium.BuzyDescription);
        }

        private void View_Load(object sender, EventArgs e)
        {
            View.BunchName = _bunch.GroupName;
            View.WrittenAuditorium = _bunch.Auditorium == null ? null : _bunch.Auditorium.ToGridEntity(_bunch.Id);
            RebuildAuditoriumList();
            RecalcSummaryVolume();
        }

        private void View_OnAddAuditorium(StationAuditoriumItem auditorium)
        {
            // Replacing an existing choice needs a Yes. If the user declines, nothing changes.
            if (View.WrittenAuditorium != null
                && !View.ShowConfirmYesNoMessage("В группе уже есть аудитория. Хотите заменить?", "Подтверждение"))
                return;
            View.WrittenAuditorium = auditorium;
            RebuildAuditoriumList();
            RecalcSummaryVolume();
        }

        private void View_OnSave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(View.BunchName))
            {
                View.ShowWarningMessage("Не задано имя группы");
                return;
            }
            if (View.WrittenAuditorium == null)
            {
                View.ShowWarningMessage("Не выбрана аудитория");
                return;
            }
            // Appointments are cleared only after confirmation. If the user declines, the bunch is
            // untouched, because the name and auditorium are assigned only below.
            if (_bunch.Appointments.Any())
            {
                if (!View.ShowConfirmMessage("При сохранении назначения группы будут сброшены. Продолжить?"))
                    return;
                _bunch.Execute(new AppointmentClearAllBunchAction());
            }

            _bunch.GroupName = View.BunchName;
            // Stores the station's own auditorium found by id, not the grid entry. First throws if
            // that id is no longer among the station's auditoriums.
            _bunch.Auditorium = _station.Auditoriums.First(x => x.AuditoriumId == View.WrittenAuditorium.AuditoriumId);
            // The group's limit type is copied from the chosen auditorium.
            _bunch.LimitPotencial = _bunch.Auditorium.LimitPotencial;

            // The form is closed before subscribers hear of the change.
            CurrentView.Close();

            if (OnBunchChanged != null)
                OnBunchChanged(_bunch);
        }

        private void RebuildAuditoriumList()
        {
            // With no choice the id is null, so the filter below excludes nothing.
            var selectedId = View.WrittenAuditorium == null ? (Guid?)null : View.WrittenAuditorium.AuditoriumId;
            // The chosen auditorium is left out so it cannot be added a second time.
            var auditoriums = _station.Auditoriums.Where(x => x.AuditoriumId != selectedId);
            // Without ShowStandard, only auditoriums whose LimitPotencial is not None remain.
            if (!View.ShowStandard)
                auditoriums = auditoriums.Where(x => x.LimitPotencial != LimitPotencial.None);

            var items = auditoriums.Select(x => x.ToGridEntity(_bunch.Id));
            // The busy filter runs after conversion because BuzyDescription belongs to the grid
            // entry.
            if (!View.ShowBusy)
                items = items.Where(x => string.IsNullOrEmpty(x.BuzyDescription));
            View.DataBind(items);
        }

        private void RecalcSummaryVolume()
        {
            // With an auditorium chosen, the volume is the fixed singleton volume; with none, it
            // is 0.
            View.SummaryVolume = View.WrittenAuditorium == null ? 0 : AuditoriumBunchSingleton.AuditoriumBunchSingletonVolume;
        }
    }
}
