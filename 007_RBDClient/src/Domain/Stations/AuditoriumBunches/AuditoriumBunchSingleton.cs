/*
 * Wraps a single auditorium as a bunch for the voice exam form, with a fixed volume and voice
 * place count of one. Execute and Collect hand the bunch to the action's singleton overload.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;
using StationAuditoriumEntity = RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    /// <summary>
    /// Аудиторные объединения размера 1. Представляют собой аудитории, не объединённые в какие либо пары/тройки, для сдачи устной формы экзамена.
    /// </summary>
    public class AuditoriumBunchSingleton : AuditoriumBunchBase
    {
        public StationAuditoriumEntity Auditorium { get; set; }
        /// <summary>Аудитория — без печати (AuditoriumBunchSetNoPrintAction сохраняет).</summary>
        public bool AuditoriumNoPrint { get; set; }
        /// <summary>
        /// Returned by GetVolume, so Volume is always 1 for this type.
        /// </summary>
        public const int AuditoriumBunchSingletonVolume = 1;

        /// <summary>
        /// Takes the limit potential from the auditorium and starts with no appointments, so
        /// IsEmpty is true.
        /// </summary>
        public AuditoriumBunchSingleton(StationAuditoriumEntity auditorium)
        {
            Auditorium = auditorium;
            Appointments = new List<AuditoriumBunchAppoint>();
            LimitPotencial = auditorium.LimitPotencial;
        }

        /// <summary>
        /// Leaves Auditorium null, so it must be set before Station is read; the limit potential
        /// defaults to Special.
        /// </summary>
        public AuditoriumBunchSingleton()
        {
            Appointments = new List<AuditoriumBunchAppoint>();
            LimitPotencial = LimitPotencial.Special;
        }

        public override StationEntity Station
        {
            get
            {
                return Auditorium.Station;
            }
        }
        public override AuditoriumBunchType BunchType
        {
            get
            {
                return AuditoriumBunchType.Singleton;
            }
        }

        protected override int GetVolume()
        {
            return AuditoriumBunchSingletonVolume;
        }

        public override int VoicePlaceCount
        {
            get
            {
                return 1;
            }
        }

        public override void Execute(IAuditoriumBunchAction action)
        {
            // Passing this typed as the singleton makes the action run its
            // AuditoriumBunchSingleton overload.
            action.Execute(this);
        }

        public override T Collect<T>(IAuditoriumBunchCollector<T> action)
        {
            return action.Execute(this);
        }
    }
}
