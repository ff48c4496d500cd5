/*
 * Presenter for editing the MSSQL connection string. The constructor loads the configured string
 * into a builder. ShowForm copies its parts into the view and opens the dialog. OK copies the
 * fields back, tests them by opening a connection, saves the string and throws RestartException; a
 * failed test only shows the error. Cancel closes the dialog, unless it was opened because of a
 * connection error, in which case it throws CriticalException.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using RBD.Client.Common.Exceptions;
using RBD.Client.Components;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class ConnectionEditorPresenter : Presenter<IConnectionEditor, Form>
    {       
        #region Fields
        private readonly string _connectionError;
        /// <summary>
        /// Holds the edited values between SetCSparams and GetCSparams. The same instance is reused
        /// across repeated OK clicks.
        /// </summary>
        private readonly SqlConnectionStringBuilder _csbuilder;
        #endregion        
        #region Constructor
        public ConnectionEditorPresenter(Type form) : base(form)
        {            
            _csbuilder = new SqlConnectionStringBuilder(ServicesPresenter.ConfigService.AppConfigConnectionString);           
            View.OkClick += View_OkClick;
            View.CancelClick += View_CancelClick;
        }

        /// <summary>
        /// A non-empty connection error text changes Cancel from closing the dialog to ending with
        /// CriticalException.
        /// </summary>
        public ConnectionEditorPresenter(Type form, string connectionError) : this(form)
        {
            _connectionError = connectionError;
        }
        #endregion        
        #region Methods
        public void ShowForm(IWin32Window owner)
        {
            // For any connection type other than Mssql the dialog is not shown at all.
            if (ServicesPresenter.ConfigService.ConnectionType != ConnectionType.Mssql)
                return;
            if (!string.IsNullOrEmpty(_connectionError))
            {
                View.Info = _connectionError;
            }
            SetCSparams();
            CurrentView.ShowDialog(owner);
        }
        
        #endregion
        #region EventHandlers
        private void View_CancelClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_connectionError))
            {
                CurrentView.Close();
            }
            else
            {                
                // Cancelling after a connection error leaves no working connection, so the form is
                // disabled and an exception is raised instead of closing.
                CurrentView.Enabled = false;
                View.Info = "Приложение будет закрыто";
                throw new CriticalException("Ошибка подключения к базе данных: \n", new Exception("Подключение не настроенно"));
            }
        }

        private void View_OkClick(object sender, EventArgs e)
        {
            GetCSparams();
            try
            {
                using (var sqlconn = new SqlConnection(_csbuilder.ConnectionString))
                {
                    // The connection is opened and disposed at once; opening it is the whole test.
                    sqlconn.Open();
                }                
                ServicesPresenter.ConfigService.AppConfigConnectionString = _csbuilder.ConnectionString;
                CurrentView.Enabled = false;
                View.Info = "Приложение будет перезапущенно";
            }
            catch (Exception ex)
            {
                View.Info = string.Format("Невозможно подключиться к базе данных: \n{0}", ex.Message);
                Logger.GetLogger().Error(string.Format("Тест подключения к базе данных: {0}", ex.Message));
                return;
            }
            // Reached only after a successful test and save, since the catch block returns.
            throw new RestartException("Перезапуск приложения"); 
        }
        #endregion
        #region Private Methods   
        private void SetCSparams()
        {
            View.Server = _csbuilder.DataSource;
            View.Database = _csbuilder.InitialCatalog;
            View.IntergratedSecurity = _csbuilder.IntegratedSecurity;
            View.Username = _csbuilder.UserID;
            View.Password = _csbuilder.Password;
            // The database name is locked whenever the configured string already names one.
            View.DatabaseNameReadOnly = !string.IsNullOrEmpty(_csbuilder.InitialCatalog);
        }

        private void GetCSparams()
        {
            _csbuilder.DataSource = View.Server;
            _csbuilder.InitialCatalog = View.Database;
            _csbuilder.IntegratedSecurity = View.IntergratedSecurity;
            _csbuilder.UserID = View.Username;
            _csbuilder.Password = View.Password;
        }      
        #endregion Methods
    }
}
