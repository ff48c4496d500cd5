using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using RBD.Client.Services.StationWorkers;

namespace RBD.Client.Forms.Dialogs.WorkerCertificatesLoader
{
	/// <summary>
	/// Форма мастера загрузки сертификатов членов ГЭК
	/// </summary>
	public partial class WorkerCertificateLoadDialog : RbdForm, IWorkerCertificateLoadDialog
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public WorkerCertificateLoadDialog()
		{
			InitializeComponent();

			// в грид загружаем заглушку, чтобы для пользователя настроить размер формы
			gridCertificates.DataSource = new List<CertificateFileItem>();

			LoadButtonEnabled = false;
			exportPanelControl.Visible = false;
		}

		/// <summary>
		/// Экспорт данных грида в Excel
		/// </summary>
		private void exportToExcelLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var reportService = new ReportingService();
			reportService.ExportGrDtoBaseExcel(gridCertificates, "Сертификаты работников");
		}

		#region IWorkerCertificateLoadDialog Members

		/// <summary>
		/// Событие: обзор директории
		/// </summary>
		public event Action<String> OnAddDirectory;

		/// <summary>
		/// Открытие окна обзора папок
		/// </summary>
		private void loadSimpleButton_Click(object sender, EventArgs e)
		{
			// выбираем для чтения каталог
			folderBrowserDialog1.ShowNewFolderButton = false;

			// ShowNewFolderButton is set before each show because SelectFolder shares this dialog
			// and turns it on.
			var folderBrowserStatus = folderBrowserDialog1.ShowDialog(this);
			if (folderBrowserStatus == DialogResult.OK)
			{
				if (OnAddDirectory != null)
				{
					using(new WaitCursor())
					{
						OnAddDirectory(folderBrowserDialog1.SelectedPath);
					}
				}
			}
		}

		/// <summary>
		/// Установка прогресса
		/// </summary>
		/// <param name="progress">Степень выполнения: от 0 до 100</param>
		public void SetProgress(int progress)
		{
			progressControl.Visible = true;
			exportPanelControl.Visible = false;

			// Out-of-range values are clamped, not rejected: with the default range 0 to 100, 150
			// shows as 100 and -5 as 0.
			if(progress < progressControl.Properties.Minimum)
				progressControl.EditValue = progressControl.Properties.Minimum;
			else
				if (progress > progressControl.Properties.Maximum)
					progressControl.EditValue = progressControl.Properties.Maximum;
				else 
					progressControl.EditValue = progress;
		}

		public void LoadCompleted()
		{
			progressControl.Visible = false;
			exportPanelControl.Visible = true;

			// автонастройка колонок
			viewCertificates.BestFitColumns();
		}

		/// <summary>
		/// Коллекция сертификатов
		/// </summary>
		public IList<CertificateFileItem> CertificateFiles
		{
			// Adds only persist while the grid's DataSource is an IList of CertificateFileItem;
			// otherwise a fresh empty list is returned each call and anything added to it is lost.
			get { return (gridCertificates.DataSource as IList<CertificateFileItem>) ?? new List<CertificateFileItem>(); }
		}

		/// <summary>
		/// Добавление коллекции сертификатов
		/// </summary>
		public void AddCertificateFiles(IEnumerable<CertificateFileItem> items)
		{
			// CertificateFiles is read on every pass, so duplicates within the same batch are
			// skipped too, by CertificateFileItem's own equality.
			foreach (CertificateFileItem certificateFileItem in items)
				if (!CertificateFiles.Contains(certificateFileItem))
					CertificateFiles.Add(certificateFileItem);

			// A plain List raises no change notifications, so the grid only shows new items after
			// this refresh.
			gridCertificates.RefreshDataSource();

			// Автонастройка колонок
			viewCertificates.BestFitColumns();
		}
		/// <summary>
		/// Доступность кнопки "Загрузить"
		/// </summary>
		public Boolean LoadButtonEnabled
		{
			get { return loadSimpleButton.Enabled; }
			set { loadSimpleButton.Enabled = value; }
		}

		/// <summary>
		/// Проверка загружаемого сертификата
		/// </summary>
		public event EventHandler OnCertificateLoad;

		/// <summary>
		/// Вызов события OnCertificateLoad
		/// </summary>
		private void loadSimpleButton_Click_1(object sender, EventArgs e)
		{
			if (OnCertificateLoad != null)
			{
				OnCertificateLoad(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Обновление DataSource грида
		/// </summary>
		public void RefreshDataSource()
		{
			gridCertificates.RefreshDataSource();
		}

		/// <summary>
		/// Выделение цветом строк в гриде
		/// </summary>
		private void viewCertificates_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// The cast guards rows that have no CertificateFileItem behind them; results other
			// than these three keep the even or odd row colors.
			var certificateFileItem = viewCertificates.GetRow(e.RowHandle) as CertificateFileItem;
			if (certificateFileItem != null)
			{
				switch (certificateFileItem.Result)
				{
					case CertificateLoadResult.Successful:
					case CertificateLoadResult.Updated:
						e.Appearance.SetBackColor(Color.LightGreen);
						break;
					case CertificateLoadResult.Error:
						e.Appearance.SetBackColor(Color.LightPink);
						break;
				}
			}
		}

		/// <summary>
		/// Событие: закрытие формы
		/// </summary>
		public event EventHandler<CancelEventArgs> OnFormClosing;

		/// <summary>
		/// Форма закрывается.
		/// </summary>
		private void WorkerCertificateLoadDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(OnFormClosing != null)
			{
				// Passing the form's own args lets a subscriber set Cancel and keep the dialog
				// open.
				OnFormClosing(this, e);
			}
		}

		/// <summary>
		/// Доступны ли кнопки на форме (true - да; false - нет).
		/// </summary>
		public bool ButtonsEnabled
		{
			get { return buttonsPanelControl.Enabled; }
			// Disabling the panel disables the add, load and close buttons together.
			set { buttonsPanelControl.Enabled = value; }
		}

		/// <summary>
		/// Выбор папки с сертификатами
		/// </summary>
		/// <returns>Путь до выбранной папки или null - если выбор отменен.</returns>
		public string SelectFolder()
		{
			// выбираем для чтения каталог
			folderBrowserDialog1.ShowNewFolderButton = true;

			var folderBrowserStatus = folderBrowserDialog1.ShowDialog(this);
			return folderBrowserStatus == DialogResult.OK ? folderBrowserDialog1.SelectedPath : null;
		}
		#endregion
	}
}
