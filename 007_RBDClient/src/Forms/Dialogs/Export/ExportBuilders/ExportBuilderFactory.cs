/*
 * Chooses which export builder to use from the sender and receiver tree types and the export
 * settings.
 */
using System;
using RBD.Client.Services.Export;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    public struct IdCountItem
    {
        public Guid Id { get; set; }
        public int AteCode { get; set; }
        public int ItemsCount { get; set; }
    }

    public class ExportBuilderFactory
    {
        public static IExportBuilder GetBuilder(MainTreeType sender, MainTreeType receiver,
            ExportSettings settings)
        {
            // School on either side wins before any other check, so a School-to-Ppe export gets an
            // OyBuilder.
            if (receiver == MainTreeType.School || sender == MainTreeType.School)
                return new OyBuilder(sender, receiver, settings);
            if (receiver == MainTreeType.Ppe)
            {
                return new PpeBuilder(sender, receiver, settings);
            }
            // Reached only when neither side is School and the receiver is not Ppe.
            if (settings.SectionByArea)
                return new MoyoAteBuilder(sender, receiver, settings);
            return new MoyoBuilder(sender, receiver, settings);
        }
    }
}
