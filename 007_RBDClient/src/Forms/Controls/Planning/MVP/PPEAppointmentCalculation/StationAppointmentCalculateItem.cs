/*
 * Holds one station's capacity for one exam while places are being allocated. Volume and
 * VerbalVolume are reduced by the subtract methods, which stop at zero instead of going negative.
 * MaxCount reports the larger of the station's place count and its participant count, or just the
 * participant count when no place count is set.
 */
using System;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation
{
    public class StationAppointmentCalculateItem
    {
        public Guid StationID { get; set; }

        public int ExamGlobalID { get; set; }

        public int Volume { get; set; }

        /// <summary>
        /// Write-only alias, so a loader can fill VerbalVolume under this name; the calculation
        /// later multiplies VerbalVolume in place.
        /// </summary>
        public int VerbalVolumeOriginal
        {
            set
            {
                VerbalVolume = value;
            }
        }

        public int VerbalVolume { get; set; }

        public int PreparationVerbalVolume { get; set; }

        public int WrittenVolume { get; set; }

        public int? PlacesCount { get; set; }

        public int ParticipantCount { get; set; }

        /// <summary>
        /// Максимальное количество между ресурсом станции и участниками
        /// (станция без ресурса не должна быть ограничена при списке более 0)
        /// </summary>
        public int MaxCount
        {
            // With 30 places and 45 participants this gives 45, so a station is never capped below
            // the participants already on it; with no place count it gives the participant count
            // alone.
            get
            {
                if (!PlacesCount.HasValue)
                { 
                    return ParticipantCount;
                }
                else
                return Math.Max(PlacesCount.Value, ParticipantCount);
            }
        }

        /// <summary>
        /// Computed exactly as MaxCount.
        /// </summary>
        public int MaxCountPrepare
        {
            get
            {
                if (!PlacesCount.HasValue)
                {
                    return ParticipantCount;
                }
                else
                    return Math.Max(PlacesCount.Value, ParticipantCount);
            }
        }
        /// <summary>
        /// Volume 10 minus 15 gives 0, and 10 minus 4 gives 6; the result is never negative.
        /// </summary>
        public void SubtractVolume(int qwont)
        {
            if (Volume > qwont)
            {
                Volume -= qwont;
            }
            else
            {
                Volume = 0;
            }
        }

        /// <summary>
        /// Follows the same zero-floor rule as SubtractVolume, applied to VerbalVolume.
        /// </summary>
        public void SubtractVerbalVolume(int minus)
        {
            if (VerbalVolume > minus)
            {
                VerbalVolume -= minus;
            }
            else
            {
                VerbalVolume = 0;
            }
        }
    }
}
