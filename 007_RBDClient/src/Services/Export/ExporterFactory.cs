/*
 * Picks the exporter for a selected tree node type by resolving it from the container.
 */
using RBD.Client.Interfaces;
using RBD.Client.Services.Export.ExportCSV;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export
{
    public static class ExporterFactory
    {
        public static IExporterData GetExporter(MainTreeType receiver)
        {
            switch (receiver)
            {
                // Both CSV-style node types share the CSV exporter, the export, school, region and
                // Moyo types below use the general exporter, and any other type throws.
                case MainTreeType.CSVexport:
                case MainTreeType.FederalPPEExport:
                    return WinsdorContainer.GetContainer.Resolve<CSVExporter>();
                case MainTreeType.ExportOU:
                case MainTreeType.ExportRegion:
                case MainTreeType.ExportAll:
                case MainTreeType.School:
                case MainTreeType.Region:
                case MainTreeType.Moyo:
                    return WinsdorContainer.GetContainer.Resolve<ExporterData>();
                default:
                    throw new System.ApplicationException("Не выбран тип Экспорта!");
            }
        }
    }
}
