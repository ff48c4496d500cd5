namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    using System.Diagnostics;

    using Castle.ActiveRecord.Queries;

    using RBD.Client.Domain;

    using RBD.Common.Attributes;

#if DEBUG

    [DebuggerStepThrough]
#else
#endif
    [SkipFromCodeGeneration]
    public class CreateRbdParticipantsExamsProperties : IPreStartActions
    {
        #region Methods

        public void Execute()
        {
            if (!SqlUtils.CheckExistTable("rbd_ParticipantsExamsProperties"))
            {
                foreach (string query in SqlUtils.SplitSqlScript(ResourceUpdatingScripts.create_rbd_ParticipantsExamsProperties))
                {
                    var simpleQuery = new SimpleQuery<int>(typeof(RbdExpertsSubjects), QueryLanguage.Sql, query);
                    simpleQuery.Execute();
                }

                foreach (string query in SqlUtils.SplitSqlScript(ResourceUpdatingScripts.alter_usp_SeatingDto_fromXml))
                {
                    var simpleQuery = new SimpleQuery<int>(typeof(RbdExpertsSubjects), QueryLanguage.Sql, query);
                    simpleQuery.Execute();
                }
            }
        }

        #endregion Methods
    }
}
