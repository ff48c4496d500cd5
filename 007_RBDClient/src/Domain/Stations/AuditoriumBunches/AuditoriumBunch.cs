/*
 * Models a standard bunch of rooms for one exam slot: a list of oral rooms, one preparation room
 * and an optional written room, with flags for rooms that are not printed. The preparation room
 * supplies the station and the potential limit, while the volume combines the limits of all three
 * kinds of room. Actions and collectors reach the bunch through Execute and Collect, which hand
 * the bunch back to the visitor's Execute so the visitor works with the concrete type.
 * AuditoriumBunchAppoint pairs a written and an oral exam id with a place count for the
 * Appointments list.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    public class AuditoriumBunch: AuditoriumBunchBase
    {
        public List<StationAuditoriumEntity> VoiceAuditoriums { get; set; }
        public StationAuditoriumEntity PreparationAuditorium { get; set; }
        public StationAuditoriumEntity WrittenAuditorium { get; set; }
        /// <summary>Аудитории подготовки и проведения — без печати (AuditoriumBunchSetNoPrintAction сохраняет).</summary>
        public bool PreparationAuditoriumNoPrint { get; set; }
        public bool WrittenAuditoriumNoPrint { get; set; }
        /// <summary>
        /// The oral rooms are copied into a new list, so later changes to the passed sequence do
        /// not affect the bunch; preparationAuditorium must not be null because its LimitPotencial
        /// is read here.
        /// </summary>
        public AuditoriumBunch(IEnumerable<StationAuditoriumEntity> voiceAuditoriums, StationAuditoriumEntity preparationAuditorium, StationAuditoriumEntity writtenAuditorium)
        {
            VoiceAuditoriums = new List<StationAuditoriumEntity>(voiceAuditoriums);
            PreparationAuditorium = preparationAuditorium;
            WrittenAuditorium = writtenAuditorium;
            Appointments = new List<AuditoriumBunchAppoint>();
            LimitPotencial = preparationAuditorium.LimitPotencial;
        }
        /// <summary>
        /// Leaves PreparationAuditorium null and LimitPotencial unset; Station and GetVolume read
        /// PreparationAuditorium, so it has to be assigned before they are used.
        /// </summary>
        public AuditoriumBunch()
        {
            VoiceAuditoriums = new List<StationAuditoriumEntity>();
            Appointments = new List<AuditoriumBunchAppoint>();
            
        }
        public bool WithWritten => WrittenAuditorium != null;

        public override StationEntity Station => PreparationAuditorium.Station;
        
        public override AuditoriumBunchType BunchType => AuditoriumBunchType.Standard;


        /// <summary>
        /// The volume is the tightest of three limits, e.g. oral volumes 6+4=10, preparation 12 and
        /// written 8 give 8. Without a written room only the oral and preparation limits apply.
        /// </summary>
        protected override int GetVolume()
        {
            var voiceMin = VoiceAuditoriums.Sum(x => x.VoiceVolume);

            var preparationMin = PreparationAuditorium.PlaceCount;

            int min = System.Math.Min(voiceMin, preparationMin);

            if (!WithWritten)
                return min;

            return System.Math.Min(min, WrittenAuditorium.PlaceCount);
        }
        /// <summary>
        /// Counts oral seats through PlaceCountVoice, a different property from the VoiceVolume
        /// that GetVolume sums.
        /// </summary>
        public override int VoicePlaceCount => VoiceAuditoriums.Sum(x => x.PlaceCountVoice);

        public override void Execute(IAuditoriumBunchAction action) => action.Execute(this);

        public override T Collect<T>(IAuditoriumBunchCollector<T> action) => action.Execute(this);
    }

    public class AuditoriumBunchAppoint
    {
        public int WrittenExamGlobalId { get; private set; }
        public int VoiceExamGlobalId { get; private set; }
        public int PlaceCount { get; set; }

        public AuditoriumBunchAppoint(int writtenExamGlobalId, int voiceExamGlobalId)
        {
            WrittenExamGlobalId = writtenExamGlobalId;
            VoiceExamGlobalId = voiceExamGlobalId;
        }
    }
}
