/*
 * Drives a dialog that edits one auditorium group of a station, with a written slot, a preparation
 * slot and a list of voice auditoriums. On load it fills the view from the bunch. Each add or
 * delete rebuilds the pick list so placed auditoriums are hidden, then recomputes the summary
 * volume. Saving checks that every slot is filled and clears existing appointments after
 * confirmation. It then maps the view's items back to the station's entities by id, closes the
 * form and raises OnBunchChanged.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using System;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Passes one auditorium to the handler, which sets CanChoose to answer whether the view may
    /// let the user pick it.
    /// </summary>
    public class AuditoriumChooseEventArgs : EventArgs
    {
        public StationAuditoriumItem Auditorium { get; private set; }
        public bool CanChoose { get; set; }
        public AuditoriumChooseEventArgs(StationAuditoriumItem auditorium)
        {
            Auditorium = auditorium;
        }
    }


    public class AuditoriumBunchEditPresenter : Presenter<IAuditoriumBunchEdit, System.Windows.Forms.Form>
    {
        private readonly StationEntity _station;
        private readonly AuditoriumBunch _bunch;

        public AuditoriumBunchEditPresenter(Type form, StationEntity station, AuditoriumBunch bunch)
            : base(form)
        {
            _station = station;
            _bunch = bunch;
            View.Load += new EventHandler(View_Load);
            View.OnAuditoriumFilterChanged += new EventHandler(View_OnAuditoriumFilterChanged);
            View.OnDeleteWritten += new EventHandler(View_OnDeleteWritten);
            View.OnDeletePreparation += new EventHandler(View_OnDeletePreparation);
            View.OnDeleteVoice += new Action<StationAuditoriumItem>(View_OnDeleteVoice);
            View.OnAddAuditorium += new Action<StationAuditoriumItem>(View_OnAddAuditorium);
            View.OnSave += new EventHandler(View_OnSave);
            View.CanChooseAuditorium += new EventHandler<AuditoriumChooseEventArgs>(View_CanChooseAuditorium);
        }

        void View_CanChooseAuditorium(object sender, AuditoriumChooseEventArgs e)
        {
            // An auditorium is choosable only when its busy description is null or empty.
            e.CanChoose = string.IsNullOrEmpty(e.Auditorium.BuzyDescription);
        }

        /// <summary>
        /// Raised only after a save gets through every check, with the same bunch instance that was
        /// just edited in place.
        /// </summary>
        public event Action<AuditoriumBunch> OnBunchChanged;
        void View_OnSave(object sender, EventArgs e)
        {
            // The name is trimmed before the check, so a name of only spaces is rejected.
            if (string.IsNullOrEmpty(View.BunchName.Trim()))
            {
                View.ShowWarningMessage("Не задано имя группы");
                return;
            }
            if (View.WrittenAuditorium == null)
            {
                View.ShowWarningMessage("Не выбрана аудитория проведения письменной части");
                return;
            }
            if (View.PreparationAuditorium == null)
            {
                View.ShowWarningMessage("Не выбрана аудитория подготовки");
                return;
            }
            if (!View.VoiceAuditoriums.Any())
            {
                View.ShowWarningMessage("Не выбрана аудитория проведения устной части");
                return;
            }

            // A bunch with appointments is reset only after the user confirms; declining returns
            // before any field of the bunch is touched.
            if (_bunch.Appointments.Any())
            {
                if (!View.ShowConfirmMessage("При сохранении назначения группы будут сброшены. Продолжить?"))
                    return;

                _bunch.Execute(new AppointmentClearAllBunchAction());
            }

            _bunch.GroupName = View.BunchName;
            // View items are separate objects built by ToGridEntity, so the station's own entity
            // is looked up by id; First throws if that id is not in the station's list.
            _bunch.WrittenAuditorium = _station.Auditoriums.First(x => x.AuditoriumId == View.WrittenAuditorium.AuditoriumId);
            _bunch.PreparationAuditorium = _station.Auditoriums.First(x => x.AuditoriumId == View.PreparationAuditorium.AuditoriumId);

            // Voice auditoriums are replaced, not merged, and their order follows the station's
            // list rather than the order chosen in the view.
            _bunch.VoiceAuditoriums.Clear();
            var voiceAuditoriumIds = View.VoiceAuditoriums.Select(x => x.AuditoriumId).ToArray();
            _bunch.VoiceAuditoriums.AddRange(_station.Auditoriums.Where(x => voiceAuditoriumIds.Contains(x.AuditoriumId)));

            CurrentView.Close();

            if (OnBunchChanged != null)
                OnBunchChanged(_bunch);
        }

        /// <summary>
        /// Routes the auditorium by its exam form flags. A voice auditorium joins the voice list.
        /// One with neither the voice nor the preparation flag goes to the written slot, asking
        /// before it replaces one. A preparation auditorium fills whichever of written or
        /// preparation is the empty one. If both or neither are empty, a selector dialog decides:
        /// Yes means written, No means preparation, anything else changes nothing.
        /// </summary>
        void View_OnAddAuditorium(StationAuditoriumItem auditorium)
        {
            if (auditorium.ExamForm.ContainsFlag(ExamForm.Voice))
            {
                // The list is copied, extended and assigned back, so the view receives a whole new
                // collection.
                var list = View.VoiceAuditoriums.ToList();
                list.Add(auditorium);
                View.VoiceAuditoriums = list;
                RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
            }
            else if (!auditorium.ExamForm.ContainsFlag(ExamForm.Preparation))
            {
                if (View.WrittenAuditorium != null)
                    if (!View.ShowConfirmYesNoMessage("В группе содержится аудитория проведения письменной части. Хотите заменить?", "Подтверждение"))
                        return;

                View.WrittenAuditorium = auditorium;
                RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
            }
            else if (auditorium.ExamForm.ContainsFlag(ExamForm.Preparation))
            {
                if (View.WrittenAuditorium == null && View.PreparationAuditorium != null)
                {
                    View.WrittenAuditorium = auditorium;
                    RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
                }
                else if (View.WrittenAuditorium != null && View.PreparationAuditorium == null)
                {
                    View.PreparationAuditorium = auditorium;
                    RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
                }
                else
                {
                    var result = new BunchAuditoriumTypeSelectorForm().ShowDialog(CurrentView);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        View.WrittenAuditorium = auditorium;
                        RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {
                        View.PreparationAuditorium = auditorium;
                        RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
                    }
                }
            }

            // Runs after every branch, including a dismissed selector dialog; only a declined
            // written replacement returns early and skips it.
            RecalcSummaryVolume();
        }

        /// <summary>
        /// Each delete handler empties its slot and rebuilds the pick list, which shows the freed
        /// auditorium again.
        /// </summary>
        void View_OnDeleteVoice(StationAuditoriumItem obj)
        {
            var list = View.VoiceAuditoriums.ToList();
            list.Remove(obj);
            View.VoiceAuditoriums = list;
            RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
            RecalcSummaryVolume();
        }

        void View_OnDeletePreparation(object sender, EventArgs e)
        {
            View.PreparationAuditorium = null;
            RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
            RecalcSummaryVolume();
        }

        void View_OnDeleteWritten(object sender, EventArgs e)
        {
            View.WrittenAuditorium = null;
            RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
            RecalcSummaryVolume();
        }

        /// <summary>
        /// The sequence is lazy and reads the view when enumerated; RebuildAuditoriumList calls
        /// Contains on it for each station auditorium, so the view's slots are read again for every
        /// candidate.
        /// </summary>
        IEnumerable<Guid> GetHiddenAuditoriumIdsFromView()
        {
            if (View.WrittenAuditorium != null)
                yield return View.WrittenAuditorium.AuditoriumId;
            if (View.PreparationAuditorium != null)
                yield return View.PreparationAuditorium.AuditoriumId;
            foreach (var x in View.VoiceAuditoriums)
                yield return x.AuditoriumId;
        }

        void View_OnAuditoriumFilterChanged(object sender, EventArgs e)
        {
            RebuildAuditoriumList(GetHiddenAuditoriumIdsFromView());
        }

        void View_Load(object sender, EventArgs e)
        {
            // Hidden ids come from the bunch through a collector, and only when it has a
            // preparation auditorium; the view's slots cannot be used yet because FillData has not
            // run.
            var hiddenAuditoriums = new List<Guid>();
            if (_bunch.PreparationAuditorium != null)
            {
                hiddenAuditoriums.AddRange(_bunch.Collect<IEnumerable<Guid>>(new AuditoriumInBunchIdsBunchCollector()));
            }

            RebuildAuditoriumList(hiddenAuditoriums);
            FillData();
        }

        /// <summary>
        /// Drops hidden ids, then auditoriums with a limit unless ShowLimit is set. Converts the
        /// rest to grid items for this bunch, then drops busy ones unless ShowBusy is set. The busy
        /// filter comes after conversion because BuzyDescription lives on the grid item. The whole
        /// query is deferred until DataBind enumerates it.
        /// </summary>
        private void RebuildAuditoriumList(IEnumerable<Guid> hiddenAuditoriumIds)
        {
            var auditoriums = _station.Auditoriums.Where(x => !hiddenAuditoriumIds.Contains(x.AuditoriumId));

            if (!View.ShowLimit)
                auditoriums = auditoriums.Where(x => x.LimitPotencial == LimitPotencial.None);

            IEnumerable<StationAuditoriumItem> auditoriumItems = auditoriums.Select(x => x.ToGridEntity(_bunch.Id));

            if (!View.ShowBusy)
                auditoriumItems = auditoriumItems.Where(x => string.IsNullOrEmpty(x.BuzyDescription));
            View.DataBind(auditoriumItems);
        }

        private void FillData()
        {
            View.BunchName = _bunch.GroupName;
            if (_bunch.PreparationAuditorium != null)
                View.PreparationAuditorium = _bunch.PreparationAuditorium.ToGridEntity(_bunch.Id);
            else
                View.PreparationAuditorium = null;

            // The written slot is filled according to WithWritten, not to whether
            // WrittenAuditorium is null.
            if (_bunch.WithWritten)
                View.WrittenAuditorium = _bunch.WrittenAuditorium.ToGridEntity(_bunch.Id);
            else
                View.WrittenAuditorium = null;
            View.VoiceAuditoriums = _bunch.VoiceAuditoriums.Select(x => x.ToGridEntity(_bunch.Id)).ToArray();

            RecalcSummaryVolume();
        }

        private void RecalcSummaryVolume()
        {
            // Takes the smallest of the written volume, the preparation volume and the sum of
            // voice volumes, with 0 as the fallback for an empty slot. For example, written 30,
            // preparation 25 and voices 10 and 12 give min(30, 25, 22) = 22.
            View.SummaryVolume =
                           new int[]
                {
                    View.WrittenAuditorium.Return(x => x.Volume, 0),
                    View.PreparationAuditorium.Return(x => x.Volume, 0),
                    View.VoiceAuditoriums.Sum(x => x.Volume)
                }.Min();
        }
    }
}
