/*
 * Chooses one of two capacity values of an auditorium appointment, based on a flag supplied by the
 * caller.
 */
using RBD.Common.Attributes;

namespace RBD.Client.Common.Entity
{
    [SkipFromCodeGeneration]
    public static class AuditoriumApointmentEntityExtensions
    {
        /// <summary>
        /// Returns ComputerVolume when isKege is true and Volume otherwise; item must not be null.
        /// </summary>
        public static int GetVolume(this AuditoriumApointmentEntity item, bool isKege)
        {
            return isKege ? item.ComputerVolume : item.Volume;
        }
    }
}
