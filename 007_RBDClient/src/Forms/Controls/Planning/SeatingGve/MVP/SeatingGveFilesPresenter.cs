/*
 * Presents the files attached to a station's exams, for the station and exam ids given to
 * ShowForm, and lets the user upload, replace, download and delete them. ShowForm stores the ids
 * before opening the view modally, and the view's Load handler then fills the grid, the caption
 * and the size warning from them, so the ids must be set first. Each upload or delete writes
 * through the domain objects, reloads the grid from a fresh query and then raises
 * OnFilesCountChange with the new row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain.Files;
using RBD.Client.Domain;
using RBD.Common.Enums;
using System.IO;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Common.FormatProviders;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve.MVP
{
    public class SeatingGveFilesPresenter : RBD.Client.MVP.Presenter<ISeatingGveFiles, RbdForm>
    {

        public SeatingGveFilesPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
            View.OnDelete += View_OnDelete;
            View.OnDownLoad += View_OnDownLoad;
            View.OnUploadFile += View_OnUploadFile;
        }

        /// <summary>
        /// Receives the grid's row count after the reloads that follow an upload or a delete, but
        /// not after the first load in View_Load.
        /// </summary>
        public event Action<int> OnFilesCountChange;

        public void FilesCountChange()
        {
            if (OnFilesCountChange != null)
            {
                // The count is read from the grid's current source, so this must run after
                // LoadData for the number to include the change.
                var count = this.View.GridController.DataSource.Count;
                this.OnFilesCountChange(count);
            }
        }

        private void View_OnUploadFile(string fileName)
        {
            // размер больше чем заявлено в конфиге, выводим сообщение
            var fileInfo = new FileInfo(fileName);
            // Files over the configured limit are rejected before any database work, and the grid
            // is not reloaded; the warning text is built by SetupMaxFileSizeWarning during Load.
            if (fileInfo.Length > ConfigService.GveMaxFileSize)
            {
                View.ShowWarningMessage(View.MaxFileSizeMessage);
                return;
            }

            using (new WaitCursor())
            {
                var station = RbdStations.Find(_stationId);
                // Only exams of this station whose ids were passed to ShowForm can receive the
                // file, and an empty result stops the upload with an exception.
                var exams = station.StationExams.Where(x => _examIds.Contains(x.Exam.ExamGlobalID)).ToArray();

                if (exams.Any() == false)
                {
                    throw new ApplicationException("ППЭ не назначено на экзамен");
                }

                RbdStationsExams stationExam;

                // With exactly one matching exam the file goes to it without asking. With several,
                // the user picks one, and cancelling the dialog attaches nothing, although the
                // grid is still reloaded below.
                if (exams.Count() == 1)
                {
                    stationExam = exams.First();
                    this.AttachFile(stationExam, fileName);
                }
                else
                {
                    // не удалось автоочределить экзамен, предлагаем пользователю выбор в диалоге
                    var examIds = exams.Select(x => x.Exam.ExamGlobalID).ToArray();

                    var dialog = new SeatingGveChooseExamDialog(examIds);
                    dialog.ShowDialog(CurrentView);

                    if (dialog.DialogResult == DialogResult.OK)
                    {
                        var examId = dialog.SelectetExamId;
                        // The dialog's buttons are built from these same ids, so First finds a
                        // match for any id it returns.
                        stationExam = exams.First(x => x.Exam.ExamGlobalID == examId);
                        this.AttachFile(stationExam, fileName);
                    }
                }
            }

            this.LoadData();
            this.FilesCountChange();
        }

        /// <summary>
        /// Подгрузка файла в ппэ
        /// </summary>
        private void AttachFile(RbdStationsExams stationExam, string fileName)
        {
            var file = new FileInfo(fileName);

            var files = this.View.GridController.DataSource;

            // A file counts as already attached when a row for the same exam has the same bare
            // file name, whatever folder the new file comes from.
            var fileAdded = files.Where(x => x.ExamGlobalId == stationExam.Exam.ExamGlobalID).FirstOrDefault(x => x.FileName == file.Name);

            if (fileAdded != null)
            {
                var msg = string.Format("Заменить файл «{0}»?", file.Name);

                if (!this.View.ShowConfirmMessage(msg))
                {
                    return;
                }

                // The old row is deleted before the new bytes are added, so a replace leaves a
                // single file under that name; declining the prompt leaves everything unchanged.
                this.DeleteFile(fileAdded.StationExamFileId);
            }

            // The whole file is read into memory at once; its size has already been checked in
            // View_OnUploadFile.
            byte[] data = System.IO.File.ReadAllBytes(file.FullName);
            stationExam.AddFile(file.Name, data);
        }

        private void View_OnDownLoad(SeatingGveFileEntity entity, string fileName)
        {
            using (new WaitCursor())
            {
                // The download looks up the stored bytes by FileId, while the delete uses
                // StationExamFileId, the record that links the file to the station exam.
                var file = RbdRegionFiles.Find(entity.FileId);
                System.IO.File.WriteAllBytes(fileName, file.FileData);
            }
        }

        private void View_OnDelete(SeatingGveFileEntity entity)
        {
            this.DeleteFile(entity.StationExamFileId	);
            this.LoadData();
            this.FilesCountChange();
        }

        private void DeleteFile(Guid stationExamFileId)
        {
            using (new WaitCursor())
            {
                var stationExamFile = RbdStationsExamsFiles.Find(stationExamFileId);
                // The delete is flushed at once, so the LoadData query that follows no longer
                // returns the row.
                stationExamFile.DeleteAndFlush();
            }
        }

        private void View_Load(object sender, EventArgs e)
        {
            this.LoadData();
            this.SetupDialogCaption();
            this.SetupMaxFileSizeWarning();
        }

        private void SetupDialogCaption()
        {
            var station = RbdStations.Find(_stationId);
            var caption = string.Format("{0} - {1}", station.StationCode, station.StationName);
            this.View.SetCaption(caption);
        }

        public void SetupMaxFileSizeWarning()
        {
            var fileSize = ConfigService.GveMaxFileSize;
            // The configured byte limit is formatted with the "fs" specifier of
            // FileSizeFormatProvider, the same formatting GetData uses for each row's size.
            var maxSize = string.Format(new FileSizeFormatProvider(), "{0:fs}", fileSize);
            this.View.MaxFileSizeMessage = string.Format("Размер загружаемого файла не должен превышать {0}",maxSize);
        }

        private void LoadData()
        {
            using (new WaitCursor())
            {
                this.View.GridController.SetDataSource(GetData());
            }
        }

        /// <summary>
        /// Rows are produced lazily as the grid enumerates them, and each row makes its own exam
        /// lookup to show the subject name.
        /// </summary>
        private IEnumerable<SeatingGveFileEntity> GetData()
        {
            var files = new FilesQuery(_stationId,_examIds).Execute();

            foreach (var file in files)
            {
                var entity = new SeatingGveFileEntity()
                {
                    FileId = file.FileId,
                    FileName = file.FileName,
                    StationExamFileId = file.StationsExamsFileId,
                    ExamGlobalId = file.ExamGlobalId,
                    ExamName = DatExams.Find(file.ExamGlobalId).SubjectCode.SubjectCodeName,
                    FileSize = string.Format(new FileSizeFormatProvider(), "{0:fs}", file.FileSize),
                    CreateDate = file.CreateDate.ToString("dd.MM.yyyy HH:mm")
                };

                yield return entity;
            }
        }

        private int[] _examIds;
        private Guid _stationId;

        public void ShowForm(IWin32Window owner, Guid stationId, int[] examIds)
        {
            this._examIds = examIds;
            this._stationId = stationId;

            this.CurrentView.ShowDialog(owner);
        }
    }
}
