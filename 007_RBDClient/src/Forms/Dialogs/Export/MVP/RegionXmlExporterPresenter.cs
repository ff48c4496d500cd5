/*
 * Drives a dialog that exports region data to XML in a chosen folder. Load sets the dialog texts
 * and subscribes to the shared progress-bar service. OnCreate runs Export on a thread-pool thread
 * with the view's path. Export keeps the controls disabled while it runs and re-enables them
 * whether the export succeeds or fails.
 */
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Services.Import.Bulk.Executors;
using RBD.Common.EventArgs;
using System;
using System.Threading;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
	class RegionXmlExporterPresenter : Presenter<IDistributiveView, UserControlBase>
	{
		public RegionXmlExporterPresenter(Type form)
			: base(form)
		{
			View.Load += (a, b) =>
			{
				View.LabelInfoText = "Укажите папку для экспорта:";
				View.ButtonOKText = "Экспорт";
				View.ButtonCancelText = "Отмена";
				View.TitleText = "Экспорт данных в XML";
			};

			View.OnCreate += (a, b) =>
			{
				if (!string.IsNullOrEmpty(View.Path))
				{
					try
					{
						// Only a failure to queue the work item reaches this catch; errors raised
						// during the export are handled inside Export.
						ThreadPool.QueueUserWorkItem(new WaitCallback(Export), View.Path);
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message);
					}
				}
			};

			View.Load += (a, b) =>
			{
			    ServicesPresenter.ProgressBar.OnProgressBarChange += ProgressBar_OnProgressBarChange;
			    ServicesPresenter.ProgressBar.OnProgressBarChangeText += ProgressBar_OnProgressBarChangeText;

			    // Removing the handlers when the form closes stops the shared progress service
			    // from calling into this view after the dialog is gone.
			    View.ParentForm.Closing += (c, d) =>
			    {
			        ServicesPresenter.ProgressBar.OnProgressBarChange -= ProgressBar_OnProgressBarChange;
			        ServicesPresenter.ProgressBar.OnProgressBarChangeText -= ProgressBar_OnProgressBarChangeText;
			    };
			};
		}

        void Export(Object path)
		{
			View.DisableControls(true);
			ServicesPresenter.ProgressBar.ProgressBarChange<ExportDistributiveControl>("DistribProgressBar", 0);

            try
            {
                // On failure the progress is not set to 100 and CallClose is not reached; only a
                // successful export gets there.
                GiaDataBulkExporter.ExportRegionData(path.ToString(), ServicesPresenter.Key.RegionCode);
            }
            catch (Exception e)
            {
                View.DisableControls(false);
                View.ShowMessageBox(e.Message);
                return;
            }
            
			ServicesPresenter.ProgressBar.ProgressBarChange<ExportDistributiveControl>("DistribProgressBar", 100);			
			View.DisableControls(false);
            View.ShowMessageBox("Экспорт завершен");
            ServicesPresenter.MessagesService.CallClose();
		}


		void ProgressBar_OnProgressBarChange(Type T, string ControlID, CustomEventArgs<int> e)
		{
			// Progress events come from a shared service, so events raised for a different view
			// type are ignored.
			if (T != this.CurrentView.GetType()) return;
			View.SetProgress = e.Argument;
		}

		void ProgressBar_OnProgressBarChangeText(Type T, string ControlID, CustomEventArgs<string> e)
		{
			if (T != this.CurrentView.GetType()) return;
			View.SetProgressInfoText = e.Argument;
		}
	}
}
