/*
 * Supplies SqlQueries.ValnorenWorkersListQuery as the report text; the class declares no
 * [Parameter] properties and no placeholders to fill.
 */
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Sql;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Domain.ValnorenWorkers
{
    /// <summary>
    /// Выгрузка списка работников РЦОИ
    /// </summary>
    public class ValnorenWorkersListQuery : ReportBaseQuery<ValnorenWorkerDto>
    {
        protected override string Query
        {
            get { return SqlQueries.ValnorenWorkersListQuery; }
        }
    }
}
