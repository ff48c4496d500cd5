using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Single station appointment dialog; the government and area selections filter the station
    /// list.
    /// </summary>
    interface IParticipantsSinglePPEAppointment : IView, IShowMessage
    {
        Guid[] Governments { get; }
        Guid[] Areas { get; }
        Int32 ExamTitle { set; }
        void SetFilter(Guid government);
        /// <summary>
        /// Switches to editing an existing appointment for the given station.
        /// </summary>
        void SetEditMode(Int32 stationCode, string stationName);
        event Action<ExamMainFilterType> OnGovernmentAreaChange;
        /// <summary>
        /// Carries the identifier that is being appointed.
        /// </summary>
        event Action<Guid> OnAppoint;
        IParticipantsPPEAppointmentControl StationsList { get; }

        /// <summary>
        /// Вид проведения экзаменов (по умолчанию расширенный)
        /// </summary>
        ShowType PPEParametrShow { get; }

        /// <summary>
        /// Если параметры отображения, то переходим на закидку "Все ППЭ"
        /// </summary>
        Boolean AllStationViewEnabled { set; }

        /// <summary>
        /// Событие для параметров отображения просмотра
        /// </summary>
        event EventHandler OnPppeParametrShowChanged;
    }
}
