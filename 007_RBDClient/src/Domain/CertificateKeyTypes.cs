namespace RBD.Client.Domain {
    /// <summary>
    /// There is a single member, so its value is 0, which is also the default.
    /// </summary>
    public enum CertificateKeyTypes {
        /// <summary>
        /// Представитель образовательной организации (оператор по внесению данных в РИС ППЭ).
        /// </summary>
        StationWorker
    }
}
