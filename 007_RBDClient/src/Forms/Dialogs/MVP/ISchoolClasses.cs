/*
 * Exposes a school's classes to a control with a mode: the full editable list, the chosen subset
 * as read-only, and a separate list of deleted classes.
 */
namespace RBD.Client.Forms.Dialogs.MVP
{
    using System.Collections.Generic;

    using RBD.Client.Common.Entity;
    using RBD.Common.Attributes;
    using RBD.Common.Interfaces;

    [SkipFromCodeGeneration]
    public interface ISchoolClasses : IControlMode
    {
        List<SchoolClassEntity> Classes { get; set; }

        IEnumerable<SchoolClassEntity> ChoosedClasses { get; }

        List<SchoolClassEntity> DeletedClasses { get; set; }
    }
}
