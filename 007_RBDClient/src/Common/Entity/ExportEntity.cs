using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Объект, предлагаемый к выгрузке (код, наименование, АТЕ)
    /// </summary>
    public class ExportEntity : ChooseBaseEntity
    {
        public ExportEntity(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }

        public int Code { get; set; }

        public string DataName { get; set; }

        public string Ate { get; set; }
    }
}
