/*
 * Pairs a Guid with an int count as two auto-properties with no checks.
 */
using System;





namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class GuidIntEntity

    {

        public Guid Id { get; set; }

        public int Count { get; set; }

    }

}
