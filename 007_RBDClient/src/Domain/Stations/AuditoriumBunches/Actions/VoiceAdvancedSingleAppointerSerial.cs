/*
 * Spreads the voice places of a bunch's first appointment over auditoriums one place at a time. A
 * full bunch first picks voice auditoriums, largest VoiceVolume first, until they cover the place
 * count. It then gives each place to the picked auditorium that has empty places and the smallest
 * queue on the voice exam. A singleton bunch puts every place in its one auditorium.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    /// <summary>
    /// Метод назначения для аудиторий с места, для варианта, когда сдаётся несколько устных форм.
    /// </summary>
    public class VoiceAdvancedSingleAppointerSerial : IAuditoriumBunchAction
    {
        #region IAuditoriumBunchAction Members

        public void Execute(RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunch bunch)
        {
            List<RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity> auds = bunch.VoiceAuditoriums;
            // Only the first appointment is used and any others in the list are ignored; an empty
            // list makes the method do nothing.
            RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchAppoint appoint = bunch.Appointments.FirstOrDefault();

            if (appoint != null)
            {
                List<RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity> auditoriumList = new List<RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity>();
                foreach (RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity aud in auds.OrderByDescending(x => x.VoiceVolume))
                {
                    auditoriumList.Add(aud);

                    // Example: volumes 10, 6, 4 and PlaceCount 12 give running sums 10 then 16, so
                    // the loop stops with two auditoriums; if all of them together fall short, all
                    // are kept.
                    if (auditoriumList.Sum(x => x.VoiceVolume) >= appoint.PlaceCount)
                        break;
                }

                for (int i = appoint.PlaceCount; i > 0; i--)
                {
                    // The filter and ordering run anew on each pass; First throws
                    // InvalidOperationException when no picked auditorium has an empty place left.
                    RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity aud = auditoriumList
                        .Where(x => x.GetEmptyPlaces(appoint.VoiceExamGlobalId) > 0)
                        .OrderBy(x => x.CalculateQueueOnExam(appoint.VoiceExamGlobalId))
                        .First();

                    RBD.Client.Domain.Private.Queryes.Entities.AuditoriumAppointmentEntity auditoriumAppoint = aud.Appointments.FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);
                    // Without an appointment for the voice exam one is created with a single
                    // place; otherwise its count grows by one.
                    if (auditoriumAppoint == null)
                    {
                        aud.Appoint(appoint.VoiceExamGlobalId, false, 1, true);
                    }
                    else
                    {
                        auditoriumAppoint.PlacesCount = auditoriumAppoint.PlacesCount + 1;
                    }
                }
            }
        }

        public void Execute(RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchSingleton bunch)
        {
            RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchAppoint appoint = bunch.Appointments.FirstOrDefault();

            if (appoint != null)
            {
                // No empty-place or queue check here: all PlaceCount places go to the bunch's
                // single auditorium, with the appointment lookup repeated on each pass.
                for (int i = appoint.PlaceCount; i > 0; i--)
                {
                    RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity aud = bunch.Auditorium;
                    RBD.Client.Domain.Private.Queryes.Entities.AuditoriumAppointmentEntity auditoriumAppoint = aud.Appointments.FirstOrDefault(x => x.ExamGlobalId == appoint.VoiceExamGlobalId);
                    if (auditoriumAppoint == null)
                    {
                        aud.Appoint(appoint.VoiceExamGlobalId, false, 1, true);
                    }
                    else
                    {
                        auditoriumAppoint.PlacesCount = auditoriumAppoint.PlacesCount + 1;
                    }
                }
            }
        }

        #endregion
    }
}
