/*
 * Lists report file entities in a grid and turns user actions into events for a presenter, doing
 * no file or database work itself. Clicks on a row's download or delete cell arrive through the
 * grid controller's OnEntityClick and go to SaveFile or DeleteFile. These prompt the user for a
 * save path or a confirmation, then raise OnDownLoad or OnDelete. The upload button picks a local
 * file and raises OnUploadFile with its path. With no subscriber, each action ends quietly after
 * its prompt.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Controls.Planning.SeatingGve.MVP;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve
{
    public partial class SeatingGveFilesDialog : FormCommon.RbdForm, ISeatingGveFiles
    {
        public SeatingGveFilesDialog()
        {
            InitializeComponent();
            
            // The controller must be created after InitializeComponent, because gridView exists
            // only from then on.
            GridController = new GridController<Common.Entity.SeatingGveFileEntity>(gridView);
            GridController.OnEntityClick += GridController_OnEntityClick;
        }

        private void GridController_OnEntityClick(Common.Entity.SeatingGveFileEntity entity, string fieldName)
        {
            // Column names come from property expressions, so renaming Download or Delete keeps
            // these checks in step; clicks on any other column do nothing.
            if (fieldName == TypeExtensions.PropertyName<Common.Entity.SeatingGveFileEntity>(c => c.Download))
            {
                SaveFile(entity);
            }
            else if (fieldName == TypeExtensions.PropertyName<Common.Entity.SeatingGveFileEntity>(c => c.Delete))
            {
                DeleteFile(entity);
            }
        }

        #region Implementation of ISeatingGveFiles

        public event Action<Common.Entity.SeatingGveFileEntity> OnDelete;
        public event Action<Common.Entity.SeatingGveFileEntity, string> OnDownLoad;
        public event Action<string> OnUploadFile;

        private void DeleteFile(Common.Entity.SeatingGveFileEntity entity)
        {
            // Declining the confirmation returns before OnDelete, so the presenter never hears of
            // the request.
            if (!ShowConfirmMessage("Выбранный отчет ГВЭ будет удален из БД.\nПродолжить?"))
                return;

            if (OnDelete != null)
                OnDelete(entity);
        }

        private void SaveFile(Common.Entity.SeatingGveFileEntity entity)
        {
            // The entity's stored name is only the suggested default; handlers receive whatever
            // full path the user finally picks.
            var dial = new SaveFileDialog { FileName = entity.FileName };
            var result = dial.ShowDialog();
            if (result != DialogResult.OK)
                return;

            if (OnDownLoad != null)
                OnDownLoad(entity, dial.FileName);
        }

        public void SetCaption(string caption)
        {
            captionLabelControl.Text = caption;
        }

        /// <summary>
        /// The presenter sets the size-limit text here; the getter just returns what the label
        /// currently shows.
        /// </summary>
        public string MaxFileSizeMessage
        {
            get { return maxFileSizeLabelControl.Text; }
            set { maxFileSizeLabelControl.Text = value; }
        }

        public GridController<Common.Entity.SeatingGveFileEntity> GridController { get; private set; }

        #endregion
        
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            var dia = new OpenFileDialog();
            dia.Filter = @"Все файлы (*.*)|*.*|Файлы MS Excel (*.xls;*.xlsx)" +
                         @"|*.xls;*.xlsx|Файлы изображений (*.jpg;*jpeg;*.gif;*.bmp;*.tif;*.tiff;*.png)" +
                         @"|*.jpg;*jpeg;*.gif;*.bmp;*.tif;*.tiff;*.png";
            dia.FilterIndex = 0;
            var result = dia.ShowDialog();
            if (result != DialogResult.OK)
                return;

            if (OnUploadFile != null)
                OnUploadFile(dia.FileName);
        }
    }
}
