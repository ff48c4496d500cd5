/*
 * Stops every running process named RBD.Client or RBD.Validator, then can start the application
 * again from the path and directory that Configurator gives. Killing is best effort: a failed Kill
 * falls back to Close, and afterwards the code polls until no matching process remains or the wait
 * runs out. Both public methods write progress and errors to the console instead of throwing.
 */
namespace RBD.Client.Updater
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Инструменты для работы с процессами.
    /// </summary>
    internal class WindowsPrecessHelper
    {
        public static void KillTORNETORClientPocess()
        {
            try
            {
                Console.WriteLine("\t+ Завершение всех процессов приложения");
                // Copies the lazy lookup into a list so each name is queried once, before any
                // process is killed.
                var procs = new List<Process>(GetProcessByName("RBD.Client", "RBD.Validator"));
                foreach (Process proc in procs)
                {
                    try
                    {
                        proc.Kill();
                        Console.WriteLine("\t\t- Процесс завершен" + "\n");
                    }
                    catch
                    {
                        try
                        {
                            // Close only frees this Process object's handle, so the process itself
                            // may keep running.
                            proc.Close();
                        }
                        catch
                        {
                        }
                    }
                }
                Console.WriteLine("\t\tПожалуйста подождите ..." + "\n");
                GC.Collect();
                // Waits at most 20 × 500 ms = 10 seconds; once no match remains, later passes only
                // check and do not sleep.
                for (int i = 0; i < 20; i++)
                    if (GetProcessByName("RBD.Client", "RBD.Validator").Any())
                        Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + ex.Message + "\n\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Yields matches one name at a time; each new enumeration queries the system again.
        /// </summary>
        private static IEnumerable<Process> GetProcessByName(params string[] procNames)
        {
            foreach (string procName in procNames)
            {
                foreach (Process p in Process.GetProcessesByName(procName))
                    yield return p;
            }
        }

        public static void RunTORNETORClientPocess()
        {
            try
            {
                Console.WriteLine("\t+ Перезапуск приложения");
                // The working directory is set too, so the restarted application resolves relative
                // paths from its own directory.
                var proc = new Process
                               {
                                   StartInfo =
                                       {
                                           WorkingDirectory = Configurator.ApplicationDirectory,
                                           FileName = Configurator.ApplicationPath
                                       }
                               };
                proc.Start();
                Console.WriteLine("\t\t- Приложение успешно запущено");
            }
            catch (Exception ex)
            {
                Console.WriteLine("\n\nПроизошла ошибка!\n" + ex.Message + "\n\n" + ex.StackTrace);
            }
        }
    }
}
