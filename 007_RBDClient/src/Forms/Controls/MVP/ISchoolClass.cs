/*
 * Combines the common view contract with the school class fields, so a presenter fills and reads a
 * class through the view itself and receives OnValidate events carrying ValidateEventArgs.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    using System;

    using RBD.Client.Common.Entity;
    using RBD.Client.Forms.Dialogs.Export;
    using RBD.Client.MVP;
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public interface ISchoolClass : IView, ISchoolClassEntity
    {
        event EventHandler<ValidateEventArgs> OnValidate;
    }
}
