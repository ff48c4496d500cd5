/*
 * Shows user-action log entries in the view, taken either from the UsrData table or from a log
 * file read by FileLogService, and can also write a file's entries out as UTF-8 text. Every raw
 * entry (bytes plus a type) goes through ReadEntry, which turns any deserialization failure into
 * null. AddEntry then adds a readable row marked EntryImage or an error row marked ErrorImage. All
 * work starts from the three view events wired in the constructor. The file paths catch exceptions
 * and report them as messages, while the database path does not.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.LogServices;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Журнал действий пользователей: записи из таблицы usr_Data или из суточного файла журнала
    /// (строка файла — запись в Base64); расшифровка файла в читаемый текст.
    /// </summary>
    public class UserActionLogViewPresenter : Presenter<IUserActionLogView, UserControl>
    {
        /// <summary>
        /// Значок строки: прочитанная запись
        /// </summary>
        public const int EntryImage = 0;

        /// <summary>
        /// Значок строки: запись, которую не удалось прочитать
        /// </summary>
        public const int ErrorImage = 1;

        /// <summary>
        /// Handlers are attached to View here, so View must already be set by the base constructor.
        /// </summary>
        public UserActionLogViewPresenter(Type form) : base(form)
        {
            View.OnLoadFromDb += View_OnLoadFromDb;
            View.OnOpenFile += View_OnOpenFile;
            View.OnDecryptFile += View_OnDecryptFile;
        }

        void View_OnLoadFromDb(object sender, EventArgs e)
        {
            View.Clear();
            // The wait cursor lives only for the loop and is disposed even if a query or
            // deserialization throws; database errors are not caught here.
            using (new WaitCursor())
            {
                foreach (var row in UsrData.FindAll())
                {
                    AddEntry(row.Data, row.UsrDataType);
                }
            }
        }

        void View_OnOpenFile(object sender, EventArgs e)
        {
            // With no file chosen the handler returns before Clear, so rows already in the view
            // stay.
            if (string.IsNullOrEmpty(View.FileName)) return;
            View.Clear();
            try
            {
                // A null item from LoadLogFile becomes an error row instead of stopping the load;
                // if reading throws midway, the rows added so far stay in the view.
                foreach (var item in FileLogService.LoadLogFile(View.FileName))
                {
                    if (item == null)
                        AddError("Запись файла не прочитана");
                    else
                        AddEntry(item.Data, item.UserDataType);
                }
            }
            catch (Exception ex)
            {
                View.ShowErrorMessage(string.Format("Не удалось прочитать файл {0}: {1}", View.FileName, ex.Message));
            }
        }

        /// <summary>
        /// Записывает все записи выбранного файла журнала в файл для сохранения открытым текстом.
        /// </summary>
        void View_OnDecryptFile(object sender, EventArgs e)
        {
            // Both the source and target names are required; otherwise nothing is read or written.
            if (string.IsNullOrEmpty(View.FileName) || string.IsNullOrEmpty(View.SaveFileName)) return;
            try
            {
                var text = new StringBuilder();
                foreach (var item in FileLogService.LoadLogFile(View.FileName))
                {
                    // A null item and an undecodable entry both give the placeholder line, so the
                    // output keeps one block per file item, each followed by a blank line.
                    var entry = item == null ? null : ReadEntry(item.Data, item.UserDataType);
                    text.AppendLine(entry != null ? entry.ToString() : "Запись не прочитана");
                    text.AppendLine();
                }
                // The target is written only after every item has been read, and WriteAllText
                // replaces any existing file.
                File.WriteAllText(View.SaveFileName, text.ToString(), Encoding.UTF8);
                View.ShowInfoMessage(string.Format("Журнал сохранен в файл {0}", View.SaveFileName));
            }
            catch (Exception ex)
            {
                View.ShowErrorMessage(string.Format("Не удалось расшифровать файл {0}: {1}", View.FileName, ex.Message));
            }
        }

        /// <summary>
        /// The grid row gets the short form of the entry and the detail text gets the full ToString
        /// form.
        /// </summary>
        private void AddEntry(byte[] data, UsrDataType dataType)
        {
            var entry = ReadEntry(data, dataType);
            if (entry == null)
            {
                AddError(string.Format("Запись ({0}) не прочитана", dataType));
                return;
            }
            View.AddRow(new LogMessage { ShortText = entry.GetShortString(), Text = entry.ToString() }, EntryImage);
        }

        /// <summary>
        /// Error rows use the same text for both the short and full forms.
        /// </summary>
        private void AddError(string text)
        {
            View.AddRow(new LogMessage { ShortText = text, Text = text }, ErrorImage);
        }

        /// <summary>
        /// Запись журнала или null, если данные не расшифровываются или их тип не известен.
        /// </summary>
        private static BaseLogEntity ReadEntry(byte[] data, UsrDataType dataType)
        {
            // Every exception maps to null, so callers cannot tell an unknown type from corrupt
            // data.
            try
            {
                return RbdLogService.Deserialize(data, dataType);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
