using RBD.Client.Forms.Dialogs.Import;
using RBD.Client.Forms.Dialogs.MVP.Import;
using RBD.Common.Enums;

namespace RBD.Client.Utils
{
    public static partial class UserKeyLoader
    {
        /// <summary>
        /// Ключа нет (или он не подошёл): мастер импорта данных; при пустом ключе
        /// InnerImportWizard строит шаги импорта ключа ("Выбор ключа для импорта").
        /// </summary>
        static partial void ImportKey()
        {
            var importDialogPresenter = new ImportDialogPresenter(ImportSenderType.None, typeof(ImportDialog));
            importDialogPresenter.CurrentView.ShowDialog();
        }
    }
}
