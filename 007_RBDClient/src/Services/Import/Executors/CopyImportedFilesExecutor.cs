/*
 * Import step that, when the wizard settings enable it, moves each non-excluded imported source
 * file into a per-sender folder under the application's startup directory, then reports that
 * folder. Execute checks the flag, walks ImportedFiles, skips files already in the folder and
 * passes the rest to MoveFileToImportPath. PathName rebuilds the folder path and creates the
 * directory on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using System.Windows.Forms;

namespace RBD.Client.Services.Import.Executors
{
    public class CopyImportedFilesExecutor : StepExecutorBase
    {
        public const string ImportedPathName = "IMPORTED";

        /// <summary>
        /// Loads the settings anew on every read rather than caching them.
        /// </summary>
        private bool DeleteImportedFilesAfterComplete
        {
            get
            {
                WizardSettings settings = WizardSettings.LoadSettings();
                return settings.DeleteImportedFilesAfterComplete;
            }
        }
        public override void Execute()
        {
            if (!DeleteImportedFilesAfterComplete) return;

            foreach (var file in ImportedFiles)
            {
                if (FileLocationIsNotImportPath(file))
                {
                    MoveFileToImportPath(file);
                }
            }
            // Sent even when moves failed, because MoveFileToImportPath only logs its errors.
            MessageManager.SendInfoMessage(String.Format("Все импортированные файлы помещены в папку {0}", PathName));
        }

        private IEnumerable<FileInfo> ImportedFiles
        {
            get
            {
                return DataSourceManager.DeserializedSources.Where(x => !x.IsExcluded).Select( x => x.Source.File );
            }
        }

        private bool FileLocationIsNotImportPath(FileInfo file)
        {
            // Ordinal, case-sensitive string equality against the folder path.
            return file.DirectoryName != PathName;
        }

        private string PathName
        {
            get
            {
                String startupPath = Path.Combine(Application.StartupPath, ImportedPathName);
                String pathName = Path.Combine(startupPath, WizardSettings.Sender.ToString());

                DirectoryInfo info = new DirectoryInfo(pathName);
                if (!info.Exists)
                {
                    info.Create();
                }
                return pathName;
            }
        }

        private void MoveFileToImportPath(FileInfo file)
        {            
            // The name is a yyMMdd date, an underscore and the original name, so a same-day file
            // of the same name overwrites the earlier copy.
            var subName = String.Format("{0}_{1}", DateTime.Today.ToString("yyMMdd"), file.Name);
            String filename = Path.Combine(PathName, subName);
            try
            {
                // Copy with overwrite comes first; if it throws, the delete is skipped and the
                // source file stays where it was.
                file.CopyTo(filename, true);
                file.Delete();
            }
            catch (Exception e)
            {
                Components.Logger.GetLogger().Error(e.Message);
            }
        }
    }
}
