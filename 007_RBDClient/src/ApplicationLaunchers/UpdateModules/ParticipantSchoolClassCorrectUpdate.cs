namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    using System.Diagnostics;
    using System.Linq;

    using Castle.ActiveRecord.Queries;

    using RBD.Client.Domain;
    using RBD.Client.Services.ValidateChecker;
    using RBD.Common.Attributes;

#if DEBUG
    [DebuggerStepThrough]
#else
#endif
    [SkipFromCodeGeneration]
    public class ParticipantSchoolClassCorrectUpdate : IPreStartActions
    {
        #region Methods

        public void Execute()
        {
            DataValidatorScripts.ParticipantSchoolClassCorrect.Split('^').ToList().ForEach(
                delegate(string sql)
                    {
                        var simpleQuery = new SimpleQuery<int>(typeof(Version), QueryLanguage.Sql, sql);
                        simpleQuery.Execute();
                    });
        }

        #endregion Methods
    }
}
