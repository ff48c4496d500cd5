using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export
{
    /// <summary>
    /// Дистрибутив для МСУ/ОО: файлы программы копируются в выбранную папку (подпапка RBD),
    /// только её собственные (сборки, их настройки и символы, платформенные библиотеки, local.xml и net.xml): без базы
    /// данных, журналов, импортированных (IMPORTED) и выгруженных файлов; ход копирования уходит на индикатор диалога
    /// создания дистрибутива.
    /// </summary>
    public static class DistributiveExtensions
    {
        private static readonly string[] ProgramExtensions = { ".exe", ".dll", ".config", ".pdb", ".so", ".dylib" };
        private static readonly string[] ProgramFiles = { "local.xml", "net.xml" };

        public static void CreateDistributive(this IFolderService folderService, string path)
        {
            var source = new DirectoryInfo(Application.StartupPath);
            var target = new DirectoryInfo(Path.Combine(path, "RBD"));
            var files = source.GetFiles("*", SearchOption.AllDirectories)
                .Where(x => ProgramExtensions.Contains(x.Extension.ToLowerInvariant()) || ProgramFiles.Contains(x.Name.ToLowerInvariant()))
                .ToArray();

            ServicesPresenter.ProgressBar.ProgressBarChange<ExportDistributiveControl>("DistribProgressBar", 0);
            for (var i = 0; i < files.Length; i++)
            {
                var relative = files[i].FullName.Substring(source.FullName.Length).TrimStart(Path.DirectorySeparatorChar);
                var destination = new FileInfo(Path.Combine(target.FullName, relative));
                Directory.CreateDirectory(destination.DirectoryName);
                files[i].CopyTo(destination.FullName, true);
                ServicesPresenter.ProgressBar.ProgressBarChange<ExportDistributiveControl>("DistribProgressBar", (i + 1) * 100 / files.Length);
            }
            ServicesPresenter.ProgressBar.ProgressBarChange<ExportDistributiveControl>("DistribProgressBar", 100);
        }
    }
}
