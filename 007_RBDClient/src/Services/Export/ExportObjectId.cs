/*
 * Describes an exported object as a Guid plus zero or more area Guids, and turns that into a
 * control name by joining the Guid strings with underscores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Services.Export
{
    public static class ExportObjectIdExtensions
    {
        public static string GetControlName(this IExportObjectId control)
        {
            if (!control.AreaIds.Any())
            {
                return control.Id.ToString();
            }

            // With Id A and areas B and C this gives "B_C", so the result is "A_B_C"; with no
            // areas only A is returned.
            var areasStr = string.Join("_", control.AreaIds.Select(x => x.ToString()).ToArray());

            return $"{control.Id}_{areasStr}";
        }
    }

    public class ExportObjectId : IExportObjectId
    {
        public ExportObjectId(Guid id)
        {
            Id = id;
            AreaIds = new List<Guid>();
        }

        public ExportObjectId(Guid id, IEnumerable<Guid> areaIds)
        {
            Id = id;
            AreaIds = new List<Guid>(areaIds);
        }

        public Guid Id { get; private set; }

        /// <summary>
        /// Always null here; area information is carried by AreaIds instead.
        /// </summary>
        public Guid? AreaId { get { return null; } }
        public List<Guid> AreaIds { get; set; }
    }
}
