/*
 * Declares the core school class fields shared by the class entity and the class editing view, so
 * either can be read or filled through one contract.
 */
namespace RBD.Client.Common.Entity
{
    using System;

    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public interface ISchoolClassEntity
    {
        Guid Id { get; set; }

        string Code { get; set; }

        string Description { get; set; }

        string YearCode { get; set; }

        int? ProfileId { get; set; }
    }
}
