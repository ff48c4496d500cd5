/*
 * Exports one region's data by writing an XML file per exportable DTO type into a per-region
 * subfolder and zipping that subfolder's files into "<regionId>.zip" in the chosen folder. The DTO
 * types come from a reflection scan in GetTypesForExport, and progress is reported to the export
 * dialog's progress bar as it goes. The archiver, progress bar and config services are fetched
 * from the container each time they are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Interfaces;
using RBD.Common.Interfaces;
using IDtoBase = TORNETOR.Client.Dto.Interfaces.DtoBase;

namespace RBD.Client.Services.Import.Bulk.Executors
{
    public static class GiaDataBulkExporter
    {
        /// <summary>
        /// Экспорт данных в выбранную папку
        /// </summary>
        /// <param name="directoryResultPath">Путь к папке</param>
        /// <param name="regionId">ИД региона</param>
        public static void ExportRegionData(string directoryResultPath, int regionId)
        {
            var tmpPath = Path.Combine(directoryResultPath, regionId.ToString());
            // The doubled braces keep a literal "{0}" in the path; for example, region 7 gives
            // "07_{0}.xml" and region 123 gives "123_{0}.xml".
            var tmpFilePath = Path.Combine(tmpPath, string.Format("{0:00}_{{0}}.xml", regionId));

            //очистить временную папку
            if (Directory.Exists(tmpPath))
                Directory.Delete(tmpPath, true);
            Directory.CreateDirectory(tmpPath);

            if (!Directory.Exists(directoryResultPath))
                Directory.CreateDirectory(directoryResultPath);

            var typesForExport = GetTypesForExport().ToList();

            foreach (var type in typesForExport)
            {
                SqlBulkExporter.ToXmlFile(tmpFilePath, regionId, type);
                // Type exports fill 0 to 95 percent, and the last 5 percent is left for archiving.
                // For example, the 2nd of 4 types gives 0.5 × 95 = 47.5, which Convert.ToInt32
                // rounds to even, giving 48.
                var percent = Convert.ToInt32((((decimal)(typesForExport.IndexOf(type) + 1)) / (decimal)typesForExport.Count) * 95);
                ProgressBar.ProgressBarChange<Forms.Dialogs.Export.ExportDistributiveControl>("DistribProgressBar", percent);
            }

            ProgressBar.ProgressBarChangeText<Forms.Dialogs.Export.ExportDistributiveControl>("DistribProgressBar", "Архивирование ...");

            var files = new DirectoryInfo(tmpPath).GetFiles().Select(c => c.FullName).ToArray();
            Compress.Compress(files, directoryResultPath, string.Format("{0}.zip", regionId));

            ProgressBar.ProgressBarChange<Forms.Dialogs.Export.ExportDistributiveControl>("DistribProgressBar", 100);
        }

        /// <summary>
        /// Yields concrete subclasses of DtoBase that carry a BulkTableAttribute, which may be
        /// inherited, and are not marked ExportExclude.
        /// </summary>
        private static IEnumerable<Type> GetTypesForExport()
        {
            var asm = typeof(IDtoBase).Assembly;
            foreach (var type in asm.GetTypes())
                if (!type.IsAbstract && type.IsSubclassOf(typeof(IDtoBase)))
                {
                    var attribute = type.GetCustomAttributes(typeof(BulkTableAttribute), true).FirstOrDefault() as BulkTableAttribute;
                    if (attribute != null && !attribute.ExportExclude)
                    {
                        // With consolidation off, this reduces to skipping IsResTable types. With
                        // consolidation on, it never skips.
                        if (!ConfigService.IsConsolidationEnabled && (ConfigService.IsConsolidationEnabled || attribute.IsResTable)) continue;
                        yield return type;
                    }
                }
        }

        private static ICompressFiles Compress
        {
            get
            {
                return WinsdorContainer.GetContainer
                    .Resolve<ICompressFiles>();
            }
        }

        private static IProgressBarService ProgressBar
        {
            get
            {
                return WinsdorContainer.GetContainer
                    .Resolve<IProgressBarService>();
            }
        }


        private static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer
                    .Resolve<IConfigService>();
            }
        }
    }

}
