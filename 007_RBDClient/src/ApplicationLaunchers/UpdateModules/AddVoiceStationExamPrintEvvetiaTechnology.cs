namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сетевая версия: добавляет технологию экзамена в справочник rbdc_ExamTechnologies (сценарий ResourceUpdatingScripts.AddVoiceStationExamPrintEvvetiaTechnology).
    /// </summary>
    public class AddVoiceStationExamPrintEvvetiaTechnology : ExecuteScriptPreStartActions
    {
        protected override string Script
        {
            get { return ResourceUpdatingScripts.AddVoiceStationExamPrintEvvetiaTechnology; }
        }
    }
}
