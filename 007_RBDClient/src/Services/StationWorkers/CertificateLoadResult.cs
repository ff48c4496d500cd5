/*
 * Outcome of a certificate load; each value except NotLoad carries a Description attribute with
 * its display text.
 */
using System.ComponentModel;

namespace RBD.Client.Services.StationWorkers
{
    public enum CertificateLoadResult
    {
        NotLoad,
		[Description("Загружен")]
        Successful,
		[Description("Обновлен")]
		Updated,
		[Description("Не загружен")]
        Error
    }
}
