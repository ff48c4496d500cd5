/*
 * Provides base user controls that show messages through a shared message service and reach
 * application services through the container, plus a derived base that keeps grid layouts and font
 * size in the settings folder. On Load the derived base restores each GridView layout from a
 * per-control XML file, creating both that file and a default snapshot the first time, then pushes
 * one StyleController onto every DevExpress editor and sets the starting font. Layouts are written
 * back whenever a view loses focus, and a reset restores the default snapshots. Font steps change
 * the style controller font, copy it into every grid view's appearance and record it in one shared
 * file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components;
using TORNETOR.Client.Components;
using RBD.Resources.Wrapper;
using RBD.Client.Common.Entity;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.OpenCard;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.XtraGrid.Columns;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Common.Interfaces;
using RBD.Client.Properties;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using RBD.Client.Forms.MVP;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class UserControlBase : XtraUserControl , IView, IShowMessage
    {
        private readonly RbdMessageService _messageService;

        public UserControlBase()
        {
            // At design time no card caller is created, so CardCaller stays null; outside it,
            // errors reported by the caller are shown through ShowWarningMessage.
            if (!this.DesignMode)
            {
                CardCaller = CardOpenCaller.GetInstance(this);
                if (CardCaller != null)
                {
                    CardCaller.OnErrorMessage = ShowWarningMessage;
                }
            }
            // The message service is created in every mode, so the Show methods work even when
            // CardCaller is null.
            _messageService = new RbdMessageService(this);
        }


        public ICardOpenCaller CardCaller { get; private set; }

        /// <summary>
        /// Overloads without a caption supply a fixed caption for confirm, warning and error
        /// messages, and an empty one for info messages.
        /// </summary>
        public bool ShowConfirmMessage(string message)
        {
            return _messageService.ShowConfirmMessage(message, "Подтверждение");
        }
        public void ShowWarningMessage(string message)
        {
            _messageService.ShowWarningMessage(message, "Внимание");
        }

        public void ShowWarningMessage(string message, string caption)
        {
           _messageService.ShowWarningMessage(message, caption);
        }
        public void ShowInfoMessage(string message)
        {
            _messageService.ShowInfoMessage(message, string.Empty);
        }

        public void ShowInfoMessage(string message, string caption)
        {
            _messageService.ShowInfoMessage(message, caption);
        }

        public bool ShowConfirmMessage(string message, string caption)
        {
            return _messageService.ShowConfirmMessage(message, caption);   
        }

        public bool ShowConfirmYesNoMessage(string message, string caption)
        {
            return _messageService.ShowConfirmYesNoMessage(message, caption);
        }

        public void ShowErrorMessage(string message, string caption)
        {
            _messageService.ShowErrorMessage(message, caption);
        }

        public void ShowErrorMessage(string message)
        {
            _messageService.ShowErrorMessage(message, "Ошибка");
        }
        public RbdDialogResult ShowYesNoCancelDialog(string message, string caption)
        {
            return _messageService.ShowYesNoCancelDialog(message, caption);
        }
        public void ShowScrollMessage(string header, IEnumerable<string> list, string caption)
        {
            _messageService.ShowScrollMessage(header, list, caption);
        }
        public RbdDialogResult ShowScrollDialog(string header, IEnumerable<string> list, string caption)
        {
            return _messageService.ShowScrollDialog(header, list, caption);
        }

       
        /// <summary>
        /// These properties resolve from the container on every access; nothing is cached in the
        /// control.
        /// </summary>
        protected IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        protected IMessages Messages
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IMessages>();
            }
        }

        protected static IFolderService FolderService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IFolderService>();
            }
        }

     
        protected IUserPrincipal UserPrincipal
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
            }
        }

        protected IPermissionChecker PermissionChecker
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IPermissionChecker>();
            }
        }

        protected static IProgressBarService ProgressBarService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IProgressBarService>();
            }
        }

        protected ILocker Locker
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ILocker>();
            }
        }

       

        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        protected static NHSessionFactory SessionFactory
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>();
            }
        }


        /// <summary>
        /// A new ReportingService is built on every read, unlike the container-resolved properties.
        /// </summary>
        protected ReportingService ReportingService
        {
            get
            {
                return new ReportingService();
            }
        }

        public IContentToolbar Toolbar
        {
            get
            {
                // Walks up the parent chain, starting with this control itself, and takes the
                // toolbar of the first IContentForm found.
                for (var ctrl = this as Control; ctrl != null; ctrl = ctrl.Parent)
                    if (ctrl is IContentForm)
                        return (ctrl as IContentForm).Toolbar;
                // Falls back to a shared null toolbar rather than null, so callers can use the
                // result without a check.
                return NullContentToolbar.Instance;
            }
        }

        protected IWrapper Resource
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IWrapper>();
            }
        }

        #region Implementation of IView

        /// <summary>
        /// Explicit IView members map onto the control's own Enabled property and Load event.
        /// </summary>
        bool IView.Enabled
        {
            get => Enabled;
            set => Enabled = value;
        }

        event EventHandler IView.Load
        {
            add => Load += value;
            remove => Load -= value;
        }

        #endregion
    }

    /// <summary>
    /// Содержит два метода для управления настройками
    /// </summary>
    public abstract class UserControlSaveSettings : UserControlBase
    {
        /// <summary>
        /// Created in InitializeComponent and applied to all descendant editors on Load; its font
        /// is the single source for both editor and grid fonts.
        /// </summary>
        private StyleController _styleController;

        /// <summary>
        /// Для компонентов в UserControl
        /// </summary>
        protected System.ComponentModel.IContainer saveSettingsComponents;

        protected UserControlSaveSettings():base()
        {
            InitializeComponent();
            // InitializeComponent always assigns the container, so this branch only covers the
            // case where it is left null.
            if (saveSettingsComponents == null)
            {
                saveSettingsComponents=new System.ComponentModel.Container();
            }
            // Restore and font work wait until Load, when child controls and grids are already in
            // place.
            Load += UserControlSaveSettingsLoad;
        }

        /// <summary>
        /// Действия по загрузке UserControla
        /// </summary>
        protected void UserControlSaveSettingsLoad(object sender, EventArgs e)
        {
            // Controls whose type carries IgnoreSaveSettings skip layout restore but still get the
            // style controller and the font.
            if (NeedRestoreGridViewsSettings)
            {
                RestoreGridViewsSettings(Controls);
            }

            SetStyleController(this, _styleController);
            // ReadFont yields the controller's family at 8.25 pt, so each Load starts from that
            // size.
            SetFont(ReadFont());
        }

        /// <summary>
        /// Init
        /// </summary>
        private void InitializeComponent()
        {
            saveSettingsComponents = new System.ComponentModel.Container();
            _styleController = new DevExpress.XtraEditors.StyleController(saveSettingsComponents);
            ((global::System.ComponentModel.ISupportInitialize)(_styleController)).BeginInit();
            SuspendLayout();
            // 
            // UserControlBase
            // 
            Name = "UserControlBase";
            ((global::System.ComponentModel.ISupportInitialize)(_styleController)).EndInit();
            ResumeLayout(false);
        }

        public bool NeedRestoreGridViewsSettings
        {
            get
            {
                // Checks the runtime type of the concrete control, so the derived class decides
                // whether layouts are restored.
                var attribute = AttributeExtension.GetAttribute<IgnoreSaveSettings>(GetType());
                return attribute == null;
            }
        }

        /// <summary>
        /// Попытка вернуть таблички к одному виду по умолчанию
        /// </summary>
        protected void BreakGridViewSettingsToDefaults()
        {
            // Nothing changes unless the user confirms with OK.
            if (XtraMessageBox.Show("Внимание! Это приведет к сбросу всех пользовательских настроек в таблицах.\n" + 
                "Размер шрифта будет изменен на стандартный.\n\nПродолжить?", 
                "Подтверждение сброса настроек", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Grids get their default layouts back, then the font becomes 8.5 pt of the
                // current family and is saved; one step down from there gives 8.0, after which
                // decreases stop because 8.0 is not above 8.25.
                BreakGridViewsLayout(Controls);
                SetFont(new Font(_styleController.Appearance.Font.FontFamily, 8.5f));
                SaveFont();
            }
        }

        
        //Пытаемся вернуть сетки в нулевое состояние
        private void BreakGridViewsLayout(Control.ControlCollection controls)
        {
            // Recurses into child containers but not into a GridControl's own children.
            foreach (Control c in controls)
            {
                var grid = c as GridControl;
                
                if (grid != null)
                {
                    foreach (GridView view in grid.Views)
                    {
                        // Default snapshot name: control A with view V gives A_V_default.xml in
                        // the settings folder.
                        var pathToDefaultLayout = string.Format("{0}_{1}_default.xml", Name, view.Name);
                        var fullPath = System.IO.Path.Combine(FolderService.SettingsFolder.FullName, pathToDefaultLayout);
                        var lInfo = new System.IO.FileInfo(fullPath);
                        // Views without a snapshot keep their current layout; a snapshot exists
                        // only if RestoreGridViewsSettings once found no layout file for that
                        // view.
                        if (lInfo.Exists)
                        {
                            // Restoring and then saving makes the default layout the current
                            // per-user layout file as well.
                            RestoreLayoutFromXml(view, fullPath);
                            SaveSettings(view);
                        }

                        // Refresh runs once per view, including views that had no snapshot.
                        grid.Refresh();
                    }
                }
                else if (c.Controls.Count != 0)
                    BreakGridViewsLayout(c.Controls);
            }
        }
      
        /// <summary>
        /// Gives name_viewName.xml, the same per-user file name SaveSettings builds.
        /// </summary>
        private string GetSettingFileName(string name, string viewName)
        {
            return string.Format("{0}_{1}.xml", name, viewName);
        }

        //Пытаемся раскодировать настройки из файла
        private void RestoreGridViewsSettings(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                var grid = c as GridControl;
                if (grid != null)
                {
                    foreach (GridView view in grid.Views)
                    {
                        // Every restored view writes its layout back each time it loses focus.
                        view.LostFocus += view_LostFocus;
                        var settingFileName = GetSettingFileName(Name, view.Name);
                        var fullPath = System.IO.Path.Combine(FolderService.SettingsFolder.FullName, settingFileName);
                        var info = new System.IO.FileInfo(fullPath);
                        // First run for this view: the current designer layout is written both as
                        // the user file and as the default snapshot used by
                        // BreakGridViewSettingsToDefaults.
                        if (!info.Exists)
                        {
                            SaveLayoutToXml(view, fullPath);
                            SaveLayoutToXml(view, System.IO.Path.Combine(FolderService.SettingsFolder.FullName, 
                                string.Format("{0}_{1}_default.xml", Name, view.Name)));
                        }

                        // On later runs this loads the saved layout; exceptions from the read are
                        // not caught here and leave the Load handler.
                        RestoreLayoutFromXml(view, fullPath);
                    }
                }
                else if (c.Controls.Count != 0)
                    RestoreGridViewsSettings(c.Controls);
            }
        }

        /// <summary>
        /// Only a GridView sender is saved; any other sender is ignored.
        /// </summary>
        private void view_LostFocus(object sender, EventArgs e)
        {
            var gView = sender as GridView;
            if (gView != null)
            {
                SaveSettings(gView);
            }
        }

        //Сохраняем настройки видимости колонок в гриде и положение

        /// <summary>
        /// Сохранить настройки для вида
        /// </summary>
        /// <param name="view">Вид</param>
        protected virtual void SaveSettings(GridView view)
        {
            // Same naming as GetSettingFileName, so the file written here is the one restored on
            // the next Load.
            var settingFileName = string.Format("{0}_{1}.xml", Name, view.Name);
            SaveLayoutToXml(view, System.IO.Path.Combine(FolderService.SettingsFolder.FullName, settingFileName));
        }




        /// <summary>
        /// Сохраняет настройки грида в файл
        /// </summary>
        /// <param name="view">ГридВью</param>
        /// <param name="path">Путь к файлу</param>
        public void SaveLayoutToXml(GridView view, string path)
        {
            // Write failures are logged and swallowed, so the caller carries on with the layout
            // still on screen.
            try
            {
                view.SaveLayoutToXml(path, null);
            }
            catch (Exception ex)
            {
                Logger.GetLogger(ex);
            }
        }

        /// <summary>
        /// Восстанавливает настройки
        /// </summary>
        /// <param name="view">ГридВью</param>
        /// <param name="path">Путь к файлу</param>
        protected virtual void RestoreLayoutFromXml(GridView view, string path)
        {
            // No exception handling around the read; derived classes can override how a layout is
            // loaded.
            view.RestoreLayoutFromXml(path, null);
        }

        /// <summary>
        /// Изменяет размер шрифта в UserControl'е и GridControl внутреннем
        /// </summary>
        /// <param name="up">Усилить или понизить</param>
        public void SetFontSize547589648(bool up)
        {
            // Same 0.5 pt step and the same bounds as SetFontSize.
            var sgn = (up ? 0.5f : -0.5f);
            // Increases are allowed while below 12 pt, decreases while above 8.25 pt; from 8.25
            // upward the steps run 8.75 through 11.75 and then to 12.25, where increases stop.
            if ((up && _styleController.Appearance.Font.SizeInPoints < 12) ||
                (!up && _styleController.Appearance.Font.SizeInPoints > 8.25))
            {
                var font = new Font(_styleController.Appearance.Font.FontFamily,
                    _styleController.Appearance.Font.Size + sgn);
                SetFont(font);
                SaveFont();
            }
        }

        /// <summary>
        /// Recursive: sets the controller on every BaseControl and still descends into it, so
        /// nested editors anywhere in the tree share one appearance.
        /// </summary>
        public static void SetStyleController(Control parent, StyleController styleController)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl is BaseControl)
                    (ctrl as BaseControl).StyleController = styleController;

                // Descends into every child, not only containers, so editors inside other editors
                // are reached as well.
                SetStyleController(ctrl, styleController);
            }
        }


        /// <summary>
        /// Изменяет размер шрифта в UserControl'е и GridControl внутреннем
        /// </summary>
        /// <param name="up">Усилить или понизить</param>
        public void SetFontSize(bool up)
        {
            // Step and bounds: up to 12.25 pt at most, down to 8.0 pt at least when starting from
            // the 8.5 pt reset size.
            var sgn = (up ? 0.5f : -0.5f);
            if ((up && _styleController.Appearance.Font.SizeInPoints < 12) ||
                (!up && _styleController.Appearance.Font.SizeInPoints > 8.25))
            {
                var font = new Font(_styleController.Appearance.Font.FontFamily,
                    _styleController.Appearance.Font.Size + sgn);
                SetFont(font);
                SaveFont();
            }
        }

        /// <summary>
        /// Changing the controller font restyles the editors bound to it; grid view appearances are
        /// set separately below.
        /// </summary>
        private void SetFont(Font font)
        {

            _styleController.Appearance.Font = font;
            SetGridViewsFont(Controls);
        }

        //Ищем GridControl'ы
        private void SetGridViewsFont(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                var grid = c as GridControl;
                if (grid != null)
                {
                    foreach (GridView view in grid.Views)
                    {
                        // All four appearance parts share the style controller's Font instance.
                        view.Appearance.HeaderPanel.Font = _styleController.Appearance.Font;
                        view.Appearance.OddRow.Font = _styleController.Appearance.Font;
                        view.Appearance.Row.Font = _styleController.Appearance.Font;
                        view.Appearance.EvenRow.Font = _styleController.Appearance.Font;
                    }
                  
                }
                else if (c.Controls.Count != 0)
                    SetGridViewsFont(c.Controls);
            }
        }

        //Сохранить настройки шрифта
        private void SaveFont()
        {
            try
            {
                // The file name is the constant controls.fnt, so every control that steps or
                // resets the font writes the same file.
                var settingFileName = String.Format("controls.fnt", Name);
                var info =
                    new System.IO.FileInfo(System.IO.Path.Combine(FolderService.SettingsFolder.FullName,
                                                                  settingFileName));
                // Create replaces any existing file, so it holds only the latest font.
                using (var fStream = info.Create())
                using (var writer = new System.IO.BinaryWriter(fStream))
                {
                    //Сохраняем шрифт
                    writer.Write(_styleController.Appearance.Font.FontFamily.Name);
                    // Written as the family name string followed by the float size, in that order.
                    writer.Write(_styleController.Appearance.Font.Size);
                }
            }
            catch(Exception ex)
            {
                Logger.GetLogger(ex);
            }
        }
       
        //Получаем настройки шрифта
        private Font ReadFont()
        {
            // The size is fixed at 8.25 pt; only the family comes from the current style
            // controller font, and controls.fnt is not read here.
            var size = 8.25f;
            return new Font(_styleController.Appearance.Font.FontFamily, size);
        }
    }
}
