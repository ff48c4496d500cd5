/*
 * Keeps one lazily created Castle Windsor container with five wizard manager types registered, so
 * callers resolve these managers through GetManager instead of constructing them.
 */
namespace RBD.Client.Services.Import.ImportWizard.Base
{
	using RBD.Client.Services.Import.DataSource;
	using RBD.Client.Services.Import.Linkers;
	using RBD.Client.Services.Import.Messaging;
	using RBD.Client.Services.Import.Profiles;

	using Castle.MicroKernel.Registration;
	using Castle.Windsor;

	public static class WizardManagers
	{
		private static IWindsorContainer _managers;

		/// <summary>
		/// Calling this again replaces the container, so managers resolved before that call stay
		/// tied to the old container.
		/// </summary>
		public static void Initialize()
		{
			_managers = new WindsorContainer();
			_managers.Register(Component.For<WizardSettingsManager>());
			_managers.Register(Component.For<WizardProfileManager>());
			_managers.Register(Component.For<WizardMessageManager>());
			_managers.Register(Component.For<WizardDataSourceManager>());
			_managers.Register(Component.For<WizardLinkerDataManager>());
		}

		public static IWindsorContainer GetManager 
		{
			get {
				if (_managers == null) Initialize();
				return _managers;
			}
		}
	}
}
