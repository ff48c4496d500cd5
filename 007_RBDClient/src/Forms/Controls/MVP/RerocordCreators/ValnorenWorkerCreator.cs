/*
 * Gives the base record creator the deleted workers whose surname, name, second name and document
 * series and number match the card's input.
 */
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
    /// <summary>
    /// Cоздание записи
    /// </summary>
    public class ValnorenWorkerCreator : BaseRecordCreator<RbdValnorenWorkers, IValnorenWorkerCard>
    {
        protected override RbdValnorenWorkers[] GetDeletedDublicate()
        {
            return RbdValnorenWorkers.FindDeleted(View.Surname, View.Name, View.SecondName, View.DocumentSeries, View.DocumentNumber);
        }

    }
}
