namespace RBD.Client.Interfaces
{
    /// <summary>
    /// The import wizard's settings of one run (WizardSettingsManager), as the container hands them
    /// out; no caller reads them through the interface.
    /// </summary>
    public interface IWizardSettingsManager
    {
    }
}
