namespace RBD.Client.Domain
{
    /// <summary>
    /// Значение параметра участника StateProvider (rbd_ParticipantProperties.PValue). Участник без
    /// строки параметра читается как Norm (COALESCE(PValue, 0) в запросах); такие участники текущего
    /// года — участники без допуска к ГИА в выгрузке ППЭ.
    /// </summary>
    public enum LibYearsBase2Presence
    {
        Norm = 0
    }
}
