namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: заполняет расширения устных экзаменов (orl_ExamsExtensions) (сценарий ResourceUpdatingScripts.FillOrlExamsExtensions).
    /// </summary>
    public class FillOrlExamsExtensions : ExecuteScriptPreStartActions
    {
        protected override string Script
        {
            get { return ResourceUpdatingScripts.FillOrlExamsExtensions; }
        }
    }
}
