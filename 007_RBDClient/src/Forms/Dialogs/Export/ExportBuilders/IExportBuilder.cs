/*
 * Contract for building the list of export entities shown as a preview for the given export
 * settings.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Export;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    public interface IExportBuilder
    {
        List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings);
    }
}
