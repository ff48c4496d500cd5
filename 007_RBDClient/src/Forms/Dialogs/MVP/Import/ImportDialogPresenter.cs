/*
 * Hosts the import wizard in a dialog. The constructor creates the wizard presenter for the sender
 * type, and on load the view gets its title and the wizard's panel.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.ImportWizard.MVP;
using RBD.Common.Enums;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.MVP.Import
{
	public class ImportDialogPresenter:Presenter<IImportDialog,Form>
	{
		public WizardControlPresenter wizardControl;

		public ImportDialogPresenter(ImportSenderType senderType, Type form)
			: base(form)
		{
			View.Load += View_Load;
			wizardControl = new WizardControlPresenter(typeof(RBD.Client.Services.Import.ImportWizard.WizardControl), senderType);
		}

		private void View_Load(object sender, EventArgs e)
		{
			View.DialogTitle = string.Format("Мастер по загрузке данных ({0})", WizardSettings.Sender.GetDescription());
			// The close handler and the panel are attached only when the wizard exists; on close,
			// the wizard's OnClose runs before Locker.Clear.
			if (wizardControl != null && wizardControl.Wizard != null)
			{
				View.OnClose +=() =>
					{
						wizardControl.OnClose();
						Locker.Clear();
					};
				View.LoadWizardPanel(wizardControl.CurrentView);
			}
		}



		public static WizardSettingsManager WizardSettings
		{
			get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
		}

		
	}
}
