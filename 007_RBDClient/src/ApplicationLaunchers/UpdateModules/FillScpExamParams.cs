namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: заполняет параметры заказа ЭМ по экзаменам (scp_ExamParams) (сценарий ResourceUpdatingScripts.FillScpExamParams).
    /// </summary>
    public class FillScpExamParams : ExecuteScriptPreStartActions
    {
        protected override string Script
        {
            get { return ResourceUpdatingScripts.FillScpExamParams; }
        }
    }
}
