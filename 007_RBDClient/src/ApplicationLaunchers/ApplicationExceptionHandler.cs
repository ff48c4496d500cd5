/*
 * Handles exceptions that escape the application: UI-thread exceptions arrive through
 * Application_ThreadException, and others arrive through CurrentDomain_UnhandledException, which
 * the Windows Forms launcher subscribes at startup. A SQL error with one of three listed numbers
 * is treated as a lost connection. In that case the shared NHibernate session is cleared, its
 * connection is closed and disconnected, and a reconnect is tried; if the reconnect succeeds, the
 * application keeps running. Any other exception is logged and shown, gets a reaction chosen by
 * its type, and then closes the application. LogAndExit is the common path that reports a message
 * and exits.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord.Framework;
using DevExpress.XtraEditors;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto.Interfaces;
using NHibernate;
using RBD.Client.Common.Exceptions;
using RBD.Client.Components;
using RBD.Client.Services;

namespace RBD.Client.ApplicationLaunchers
{
    internal class ApplicationExceptionHandler
    {
        /// <summary>
        /// Resolved from the container on every access, so each use below goes back through the
        /// container rather than a cached reference.
        /// </summary>
        private static NHSessionFactory SessionFactory
        {
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        internal static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Only these three SQL error numbers get the reconnect path; any other SQL error, or a
            // non-SQL exception, goes on to the type checks below.
            SqlException sqlException = e.Exception.GetSqlException();
            if (sqlException != null &&
                (sqlException.Number == 10054 || sqlException.Number == 121 || sqlException.Number == 11001))
            {
                Logger.GetLogger().Error(
                    "Ошибка при обращении к серверу БД. Если ошибка повторится, то закройте все открытые окна.\n\r" +
                    "Приложение предпримет попытку нового подключения.\n\r" +
                    "Ошибка:\n\r" + sqlException.Message);


                XtraMessageBox.Show(
                    "Ошибка при обращении к серверу БД. Если ошибка повторится, то закройте все открытые окна.\n\r" +
                    "Приложение предпримет попытку нового подключения.\n\r" +
                    "Ошибка:\n\r" + sqlException.Message);
                // Clearing first evicts the entities the session has loaded before the connection
                // is torn down, so objects from before the failure are not reused after
                // reconnecting.
                SessionFactory.Session.Clear();

                // The close and the disconnect are guarded by state checks, so each is attempted
                // only when the connection is still open or the session still connected; Reconnect
                // then gives the same session a fresh connection.
                if (SessionFactory.Session.Connection.State != System.Data.ConnectionState.Closed)
                {
                    SessionFactory.Session.Connection.Close();
                }
                if (SessionFactory.Session.IsConnected)
                {
                    SessionFactory.Session.Disconnect();
                }
                try
                {
                    // If reconnecting throws, the user is told and the application exits; either
                    // way the handler returns below and skips the generic closing block.
                    SessionFactory.Session.Reconnect();
                }
                catch (Exception)
                {
                    Logger.GetLogger().Error("Не удалось восстановить повторное подключение.\n\rПриложение будет закрыто");

                    XtraMessageBox.Show("Не удалось восстановить повторное подключение.\n\rПриложение будет закрыто");
                    Application.Exit();
                }
                return;
            }

            // From here on, every exception is logged and shown first and then given a reaction
            // chosen by its type.
            Logger.GetLogger().Error(e.Exception);
            ErrorService.ShowError(e.Exception);

            if (e.Exception is CriticalException)
            {
                LogAndExit(e.Exception);
            }
            else if (e.Exception is RestartException)
            {
                Logger.GetLogger().Error("RestartException.", e.Exception);
                Logger.GetLogger().Error("RestartException.", e.Exception.InnerException);
                Application.Exit();
                // Exit is requested before the new process starts, so this instance shuts down
                // while a fresh copy of the same executable is launched.
                System.Diagnostics.Process.Start(Application.ExecutablePath);
            }
            else if (e.Exception is LazyInitializationException)
            {
                LogAndExit(e.Exception);
            }
            else if (e.Exception is ActiveRecordException)
            {
                Logger.GetLogger().Error("ActiveRecordException.", e.Exception);
                Logger.GetLogger().Error("ActiveRecordException.", e.Exception.InnerException);
                // Same clear, close, disconnect and reconnect sequence as the connection-error
                // path above.
                SessionFactory.Session.Clear();
                if (SessionFactory.Session.Connection.State != System.Data.ConnectionState.Closed)
                {
                    SessionFactory.Session.Connection.Close();
                }
                if (SessionFactory.Session.IsConnected)
                {
                    SessionFactory.Session.Disconnect();
                }
                SessionFactory.Session.Reconnect();

                Logger.GetLogger().Error("Соединение с сервером потеряно.\n\t " +
                                         "Проверьте работоспособность сети и перезапустите приложение.",
                                         e.Exception.InnerException);
                XtraMessageBox.Show(
                    "Соединение с сервером потеряно.\n\t " +
                    "Проверьте работоспособность сети и перезапустите приложение.");
            }
            else if (e.Exception is System.UnauthorizedAccessException)
            {
                // Only users without administrative rights get the elevated restart; for an
                // administrator this branch does nothing and control moves to the closing block.
                if (!UacService.UserHasAdministrativeRight)
                {
                    Logger.GetLogger().Error("Приложение будет перезапущено  с правами администратора.", e.Exception.InnerException);
                    XtraMessageBox.Show("Приложение будет перезапущено  с правами администратора.");
                    UacService.RunElevated(Application.ExecutablePath);
                    Application.Exit();
                }
            }
            else if (e.Exception.Message.Contains("System.DateTimeOffset"))
            {
                Logger.GetLogger().Error("System.DateTimeOffset.", e.Exception);
                XtraMessageBox.Show("У вас не установлен .Net Framework 2.0 SP1.");
                Application.Exit();
            }

            // Every branch after the reconnect path reaches this block, so whatever reaction ran
            // above, the handler ends by closing the application.
            Logger.GetLogger().Error("Application_ThreadException", e.Exception);
            Logger.GetLogger().Error("Application_ThreadException", e.Exception.InnerException);
            XtraMessageBox.Show("Программа выполнила недопустимую операцию и будет закрыта");


            // Unsubscribing before Exit means an exception raised during shutdown does not
            // re-enter this handler.
            Application.ThreadException -= Application_ThreadException;
            Application.Exit();
        }

        /// <summary>
        /// Non-UI exceptions get no recovery attempt; they always go straight to LogAndExit.
        /// </summary>
        internal static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogAndExit(e.ExceptionObject);
        }

        /// <summary>
        /// Takes an object because UnhandledExceptionEventArgs.ExceptionObject is typed as object;
        /// a value that is not an Exception is logged and shown through its ToString text.
        /// </summary>
        private static void LogAndExit(object exceptionObject)
        {
            var exception = exceptionObject as Exception;
            string message = string.Empty;
            if (exception != null)
            {
                message = exception.Message;
                Logger.GetLogger().Error(exception.Message, exception);
            }
            else
            {
                message = exceptionObject.ToString();
                Logger.GetLogger().Error(exceptionObject);
            }
            XtraMessageBox.Show("Приложение выполнило недопустимую операцию и будет закрыто\n" + message,
                             "Критическая ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            Logger.GetLogger().Error("CriticalException - Приложение закрыто!!!");
            Application.Exit();
        }
    }
}
