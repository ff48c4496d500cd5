namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: заполняет параметры заказа ЭМ по экзаменам ГИА-9 (scp_ExamParams) (сценарий ResourceUpdatingScripts.FillScpExamParamsGia9).
    /// </summary>
    public class FillScpExamParamsGia9 : ExecuteScriptPreStartActions
    {
        protected override string Script
        {
            get { return ResourceUpdatingScripts.FillScpExamParamsGia9; }
        }
    }
}
