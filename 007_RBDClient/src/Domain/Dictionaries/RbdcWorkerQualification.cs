namespace RBD.Client.Domain.Dictionaries
{
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Common.Entity;

    /// <summary>
    /// Fixed worker-qualification dictionary with three entries.
    /// </summary>
    public class RbdcWorkerQualification
    {
        public static List<INameEntity<string>> FindNameEntityAll()
        {
            var itemIds = new[] { "Соответствует занимаемой должности", "Первая квалификационная категория", "Высшая квалификационная категория" };

            // Each entry uses its text as both ID and Name, and each call builds a fresh list.
            return itemIds.Select(item => new NameEntity<string> { ID = item, Name = item }).Cast<INameEntity<string>>().ToList();
        }
    }
}
