using System;
using RBD.Client.ApplicationLaunchers;
using RBD.Client.Components;

namespace RBD.Client
{
    static class Program
    {
        /// <summary>
        /// Точка входа. Режим запуска выбирает ApplicationLauncher.GetLauncher; командную строку
        /// ("-restore <pid> <файл восстановления> <файл резервной копии>") он читает сам через
        /// Environment.GetCommandLineArgs, поэтому args дальше не передаются.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Logger.Initialize(Configurator.IsNetVersion());
            ApplicationLauncher.GetLauncher().Launch();
        }
    }
}
