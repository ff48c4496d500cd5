#region


#endregion

namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    /// <summary>
    /// Venue filter options for appointment planning, on top of the common planning parameters.
    /// </summary>
    public interface IPPEAppointmentParamsControl : IPlanningParamControl
    {
        /// <summary>
        /// Только назначенные
        /// </summary>
        bool OnlyAppoint { get; }

        /// <summary>
        /// Секционные
        /// </summary>
        bool VideoControlOnly { get; }

        /// <summary>Только ППЭ с лабораториями</summary>
        bool OnlyStationsWithLab { get; }

        /// <summary>
        /// Только ППЭ без технических средств
        /// </summary>
        bool WithoutTechnologyOnly { get; }
    }
}
