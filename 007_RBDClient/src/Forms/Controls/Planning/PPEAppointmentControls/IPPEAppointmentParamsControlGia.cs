/*
 * Adds to the appointment parameter control a way to show or hide the lab-only option.
 */
namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    public interface IPPEAppointmentParamsControlGia : IPPEAppointmentParamsControl, IPlanningParamControl
    {
        void SetOnlyStationsWithLabVisible(bool visible);
    }
}
