using System;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Ways a listening exam is played at a station, as bits of the station exam's technology code.
    /// </summary>
    [Flags]
    public enum PlaybackAudio
    {
        None = 0,
        Broadcasting = 1,
        YandexStand = 2,
        DolbyMedicalStand = 4
    }
}
