/*
 * Starts the Windows Forms client. The base launch runs, a thread clears the temp image folder,
 * and the main window starts only after authorization succeeds and the initializer reports itself
 * initialized. Before the main window, the user key is loaded, permissions are set and the
 * pre-start actions run in the order the launcher yields them. The main window then runs in a
 * message loop built to end once the window is destroyed. Subclasses change the pre-start actions
 * and the login path: one checks for a head database through an auth service while a background
 * worker shows a loading form, and a debug variant tries fixed credentials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.ApplicationLaunchers.UpdateModules;
using RBD.Client.Forms.MVP;
using RBD.Client.Components;
using RBD.Client.Domain;


using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

using RBD.Client.ApplicationLaunchers;

using RBD.Client.Services;
using RBD.Common;


namespace RBD.Client.ApplicationLaunchers
{
    public class EgeApplicationLauncher : WindowsFormApplicationLauncher
    {
        public override void Launch()
        {
            base.Launch();
            // The folder is cleared on its own thread, so the launch does not wait for it and the
            // clearing runs alongside the login dialog.
            new Thread(FolderService.ClearTempImageFolder).Start();

            // If either check fails, Launch just returns and the exit handler below is never
            // registered.
            if (Authorization())
            {
                if (Initializer.IsInitialized)
                {
                    // The handler is added before the message loop starts, so the shared session
                    // connection is closed at exit; the state check skips a connection that is
                    // already closed.
                    Application.ApplicationExit += (a, b) =>
                    {
                        if (SessionFactory.Session.Connection.State != ConnectionState.Closed)
                        {
                            SessionFactory.Session.Connection.Close();
                        }
                    };
                    LaunchApplication();
                }
            }
        }

        /// <summary>
        /// The base launcher has no pre-start actions; overrides yield these first and then add
        /// their own.
        /// </summary>
        protected virtual IEnumerable<IPreStartActions> GetPreStartActions()
        {
            return new IPreStartActions[] { };
        }

        protected virtual void LaunchApplication()
        {
            try
            {
                var loadedKey = Utils.UserKeyLoader.LoadKey();
                // If the key does not load, the method returns with no message and no main window,
                // so the application ends.
                if (loadedKey) 
                {
                    UserPrincipal.SetPermissions();

                    var preStartActions = GetPreStartActions();
                    // The actions run before the main window opens, so their work on the database
                    // is done before the user sees any form.
                    UpdateModules.PreStartExecutor.ExecuteActions(preStartActions);

                    ApplicationRunMainForm();
                }
            }
            catch (Exception e)
            {
                // Any failure here is caught: the key load, permissions, pre-start actions or an
                // exception escaping the main window's loop. Each is logged and its messages
                // shown, then the user is asked whether to restart.
                Logger.GetLogger().Error(e.Message, e);
                var messages = e.GetAllMessasges();
                XtraMessageBox.Show(string.Join("\n", messages));
                var result = XtraMessageBox.Show("Перезапустить приложение?", "", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // The restart calls this method again from inside its own catch, so every
                    // failed retry adds a stack frame until the user answers No or a run succeeds.
                    LaunchApplication();
                }
            }
        }

        protected virtual void ApplicationRunMainForm()
        {
            RunMainForm(new mainform());
        }

        /// <summary>
        /// The main window's message loop. Under Mono, Application.Exit() called inside a modal dialog over the main
        /// window (the updater dialog, the backup restore) closes every form, the main window too, but ends only the
        /// dialog's loop: Application.Run(mainForm) goes on with no window, and a further Application.Exit() does not
        /// reach it while its context still holds the destroyed main window. So once the main window's handle is
        /// destroyed the context lets it go, and at the loop's next idle moment Application.Exit() ends it, as .NET
        /// ends every loop (there the loop has ended already).
        /// </summary>
        protected static void RunMainForm(Form mainForm)
        {
            var context = new ApplicationContext(mainForm);
            EventHandler exit = (sender, e) => Application.Exit();
            context.ThreadExit += (sender, e) =>
            {
                context.MainForm = null;
                Application.Idle += exit;
            };
            Application.Run(context);
            // The idle handler is removed after the loop, so a later message loop is not ended by
            // it at its first idle moment.
            Application.Idle -= exit;
        }

        protected virtual bool Authorization()
        {
            // Init runs before the login dialog. Only an OK result counts, so closing the dialog
            // any other way stops the launch.
            Initializer.Init();
            var loginFormPresenter = new NetLoginFormPresenter(typeof (Forms.NetLoginForm));

            DialogResult result = loginFormPresenter.CurrentView.ShowDialog();
            return result == DialogResult.OK;
        }
    }

    public class SqlEgeApplicationLauncher : EgeApplicationLauncher
    {

        /// <summary>
        /// This is an iterator, so the flags below are read only when the sequence is enumerated,
        /// not when the method is called.
        /// </summary>
        protected override IEnumerable<IPreStartActions> GetPreStartActions()
        {
            foreach (var item in base.GetPreStartActions())
            {
                yield return item;
            }

			// These three actions are added for every SQL launch, in this order, right after the
			// base actions.
			yield return new SetupSqlContextVariable();
            yield return new SynchronizeServerDate();
            yield return new CheckVersionAndWarningIfNotMathces();

            if (Services.Modules.ParticipantDocuments)
            {
                yield return new CreateTableParticipantDocuments();
            }

            // This branch and the last one never both apply: one needs IsDistribGia9 false, the
            // other needs it true. A Gia9 build with StuffOrderVisible set gets only the Gia9
            // exam-params action.
            if (!ApplicationLauncher.ConfigService.IsDistribGia9)
            {
                yield return new FillScpExamParams();
                yield return new AddVoiceStationExamPrintEvvetiaTechnology();
            }  

            if (Services.Modules.WorkerHolidays)
            {
                yield return new CreateRbdStationWorkersHolidays();
            }

            if (Services.Modules.IsUltimateGia9)
            {
                yield return new FillOrlExamsExtensions();
            }

            if (Services.Modules.ParticipantCommentUnlimited)
            {
                yield return new CreateTableParticipantsNotes();
            }

            if(ApplicationLauncher.ConfigService.IsDistribGia9 && ApplicationLauncher.ConfigService.StuffOrderVisible)
            {
                yield return new FillScpExamParamsGia9();
            }

        }
    }

    public class EgeApplicationLauncherWithAbbyyAuthorization : SqlEgeApplicationLauncher
    {
        /// <summary>
        /// The worker is created once per launcher and disposed in Authorization after it is
        /// cancelled.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker _worker = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true, };
        public EgeApplicationLauncherWithAbbyyAuthorization()
        {
            // The loading form is created and shown on the worker's thread. Each round sleeps up
            // to 45 one-second steps and checks for cancellation after every step, so a cancel is
            // noticed within about a second.
            _worker.DoWork += (a,b) =>
                                  {
                                      var loadingFormPresenter = new LoadingFormPresenter(typeof (Forms.LoadingForm));
                                      loadingFormPresenter.CurrentView.Show();
                                      Application.DoEvents();
                                      while (!_worker.CancellationPending)
                                      {
                                          for (int j = 0; j < 45; j++)
                                          {
                                              Thread.Sleep(TimeSpan.FromSeconds(1));
                                              if (_worker.CancellationPending) 
                                              {
                                                  loadingFormPresenter.CurrentView.Close();
                                                  return; 
                                              }
                                          }

                                          // If the server work takes 100 seconds, this prompt
                                          // appears at about 45 and 90 seconds. Yes ends the
                                          // process with code 0; No starts another 45-second
                                          // round.
                                          if (loadingFormPresenter.CurrentView.ShowConfirmYesNoMessage("Модуль авторизации не отвечает слишком долго. \nОтменить запуск приложения?"
                                              , "Настройка соединения"))
                                          {
                                              loadingFormPresenter.CurrentView.Close();
                                              Environment.Exit(0);
                                          }
                                          Application.DoEvents();
                                      }
                                      loadingFormPresenter.CurrentView.Close();
                                  };
        }
        protected override bool Authorization()
        {
            try
            {
                AbbyyAuthService.Init(Configurator.ServerName, Configurator.DatabaseName);
                // The worker starts after the service is initialized, so the loading form covers
                // the head-database check and any creation attempt.
                _worker.RunWorkerAsync();
                if (!AbbyyAuthService.Authorizer.HeadDbExists())
                {
                    // Creating the database with the configured SQL account is tried first. Only
                    // if that fails is the user shown the creation dialog, and cancelling it ends
                    // authorization.
                    bool created = CreateHeadDbWithInstallAccount();
                    if (!created)
                    {
                        var createHeadDbFormPresenter = new MVP.CreateHeadDbFormPresenter(typeof(CreateHeadDbForm),
                                                                             MVP.AbbyyHeadDbActionType.CreateHeadDb);
                        if (createHeadDbFormPresenter.CurrentView.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
                // Cancelling lets the worker's loop close the loading form. It happens before the
                // login dialog so both forms are not shown together.
                _worker.CancelAsync();
                _worker.Dispose();
                var loginFormPresenter = new NetLoginAbbyyFormPresenter(typeof (Forms.NetLoginForm));


                if (loginFormPresenter.CurrentView.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // The splash covers initialization and the user check, and the using block
                // disposes it even when an exception is thrown.
                using (var splash = new SplashForm())
                {
                    splash.Show();
                    Application.DoEvents();
                    Initializer.Init();
                    string message;
                    // A rejected login becomes an exception, so it takes the same logging and
                    // warning path as any other failure below.
                    if (!UserPrincipal.Authorize(Configurator.UserLogin, out message))
                    {
                        Logger.GetLogger().Info(message);
                        throw new ApplicationException(message);
                    }
                    // The login is recorded only after authorization succeeds.
                    ConfigService.AddLastLoggedUser(Configurator.UserLogin);
                }
            }
            catch (Exception ex)
            {
                // Every failure in the sequence ends here: the messages are joined into one
                // warning and the launch stops with false.
                string message = string.Format("В процессе авторизациии произошла ошибка:\n{0}", string.Join("\n",ex.GetAllMessasges()));
                Logger.GetLogger().Error(message, ex);
                XtraMessageBox.Show(message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Errors are logged and turned into false instead of being thrown, so the caller can fall
        /// back to the manual creation dialog.
        /// </summary>
        private bool CreateHeadDbWithInstallAccount()
        {
            try
            {
                AbbyyAuthService.Authorizer.CreateHeadDbAndGrantLogin(Configurator.SqlUserName, Configurator.SqlUserPassword);
                return true;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex.Message, ex);
                return false;
            }
        }
    }

    public class EgeDebugApplicationLauncher : SqlEgeApplicationLauncher
    {
        protected override bool Authorization()
        {
            // Three fixed credential pairs are tried in order, and the first that works returns at
            // once.
            Initializer.Init();
            string errorMessage;
            if (UserPrincipal.Authorize("", "", out errorMessage)) { return true; }
            if (UserPrincipal.Authorize("admin", "", out errorMessage)) { return true; }
            if (UserPrincipal.Authorize("admin", "admin", out errorMessage)) { return true; }
            // When none works and no user is set, an admin user is created and the first pair is
            // tried again. The method returns true on every path, even if that last attempt fails.
            if (UserPrincipal.User == null)
            {
                UserPrincipal.CreateNewAdminUser("", "", "admin");
                UserPrincipal.Authorize("", "", out errorMessage);
            }
            return true;
        }
    }
}
