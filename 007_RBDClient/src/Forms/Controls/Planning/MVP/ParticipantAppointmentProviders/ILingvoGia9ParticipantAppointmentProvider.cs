namespace RBD.Client.Forms.Controls.Planning.MVP.ParticipantAppointmentProviders
{
    /// <summary>
    /// Признак поставщика участников иностранного языка ГИА-9 (устная и письменная части):
    /// их общее число считается без ограничения «только нераспределенные».
    /// </summary>
    public interface ILingvoGia9ParticipantAppointmentProvider
    {
    }
}
