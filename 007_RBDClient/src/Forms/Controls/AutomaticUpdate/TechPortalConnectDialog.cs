#region

using System;
using RBD.Client.Forms.Controls.AutomaticUpdate.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.TechnicalPortal;

#endregion

namespace RBD.Client.Forms.Controls.AutomaticUpdate {

  /// <summary>
  /// Диалог соединения с тех морталом
  /// </summary>
  public partial class TechPortalConnectDialog : RbdForm, ITechPortalConnectDialog {

    #region Constructors

    /// <summary>
    /// Инициализация
    /// </summary>
    public TechPortalConnectDialog() {
      InitializeComponent();
    }

    #endregion

    #region Handlers

    /// <summary>
    /// Закрыть диалог
    /// </summary>
    void ITechPortalConnectDialog.Close() {
      Close();
    }

    public event EventHandler OnConnect;
    
    /// <summary>
    /// Обработчик нажатия кнопки закрыть
    /// </summary>
    /// <param name="sender">Объект сгенерировавший событие</param>
    /// <param name="e">Аргументы события</param>
    private void simpleButton1_Click(object sender, EventArgs e) {
      Close();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Имя пользователя
    /// </summary>
    public string UserName {
      get { return credentialsControl1.Login; }
      set { credentialsControl1.Login = value; }
    }

    /// <summary>
    /// Пароль
    /// </summary>
    public string Password {
      get { return credentialsControl1.Pass; }
      set { credentialsControl1.Pass = value; }
    }

    /// <summary>
    /// Текущий сервер
    /// </summary>
    public string Server {
      get { return credentialsControl1.Server; }
      set { credentialsControl1.Server = value; }
    }

    #endregion

    /// <summary>
    /// Установить результат соединения
    /// </summary>
    /// <param name="result">Результат соединения</param>
    public void SetConnectResult(TechPortalResult result) {
      switch (result) {
        case TechPortalResult.TimeoutExceeded:
          credentialsControl1.DoServerError();
          break;
        case TechPortalResult.NotAutorized:
          credentialsControl1.DoLoginError();
          break;
      }
    }

    private void simpleButton2_Click(object sender, EventArgs e) {
      if (OnConnect != null)
        OnConnect(this, EventArgs.Empty);
    }
  }
}
