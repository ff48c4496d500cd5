/*
 * Shows an auditorium's voice-place layout on the control. It builds a new set of places, one per
 * the auditorium's PlaceCountVoice, and has them shared out across the auditorium's appointments.
 * It then copies each place's exam count and type onto the view element at the same index, or
 * clears that element.
 */
namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Domain.Private.Queryes.Entities;
    using RBD.Client.Domain.Stations.Entities;
    using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
    using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments;
    using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

    /// <summary>
    /// Визуализирует мета данные аудитории на элементе ДО мест
    /// </summary>
    public class VoicePlacesFillViewAuditoriumExecutor : IAuditoriumExecutor
    {
        private readonly VoiceAuditoriumControlEntity _viewModel;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VoicePlacesFillViewAuditoriumExecutor" />.
        /// </summary>
        /// <param name="viewModel">Элемент ДО мест</param>
        public VoicePlacesFillViewAuditoriumExecutor(VoiceAuditoriumControlEntity viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Заполняет места на элементе
        /// </summary>
        /// <param name="auditorium">Аудитория сданная на ДО</param>
        public void Execute(StationAuditoriumEntity auditorium)
        {
            // The places are created here rather than read from storage, so what the view shows
            // depends only on PlaceCountVoice and the current appointments.
            var voicePlaces = auditorium
                .Collect<IEnumerable<VoicePlaceEntity>>(new VoicePlacesWithCreatePlacesAuditoriumCollector())
                .ToArray();

            // The index is shared with _viewModel.VoicePlaces, so the view must hold at least as
            // many elements as there are places.
            for (var i = 0; i < voicePlaces.Count(); i++)
            {
                var place = voicePlaces[i];
                if (place.IsAppointed)
                {
                    var placeType = place.ExamGlobalId.ExamGlobalIdToPlaceType();
                    _viewModel.VoicePlaces[i].Setup(place.VoiceExamCount, placeType);
                }
                else
                {
                    // An unappointed place clears its element, so nothing set up on it earlier is
                    // left showing.
                    _viewModel.VoicePlaces[i].Clear();
                }
            }
        }
    }
}
