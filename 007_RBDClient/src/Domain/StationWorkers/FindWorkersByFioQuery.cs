/*
 * Looks up station worker ids whose surname, name and second name, joined, stripped of spaces and
 * lowercased, equal the given text normalised the same way.
 */
namespace RBD.Client.Domain.StationWorkers
{
    using RBD.Client.Domain.QueryObject;
    using System;

    public class FindWorkersByFioQuery : QueryObjectBase<Guid>
    {
        public FindWorkersByFioQuery(string workerFir)
        {
            // Normalising here leaves the SQL a plain equality check, e.g. " Ab Cd " becomes
            // "abcd"; a null argument throws.
            WorkerFio = workerFir.Replace(" ", "").ToLower();
        }

        protected override string GetQuery()
        {
            return @"SELECT sw.StationWorkerID
                    FROM rbd_StationWorkers sw
                    WHERE LOWER(REPLACE(sw.Surname + sw.Name + sw.SecondName, ' ', '')) = :WorkerFio";
        }

        [Parameter]
        public string WorkerFio { get; private set; }
    }
}
