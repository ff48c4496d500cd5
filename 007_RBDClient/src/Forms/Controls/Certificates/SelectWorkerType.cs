namespace RBD.Client.Forms.Controls.Certificates
{
    /// <summary>
    /// Selects which kind of person a certificate is attached to.
    /// </summary>
    public enum SelectWorkerType
    {
        /// <summary>
        /// Работник ППЭ
        /// </summary>
        StationWorker,
        /// <summary>
        /// Сотрудник РЦОИ
        /// </summary>
        ValnorenEmployee
    }
}
