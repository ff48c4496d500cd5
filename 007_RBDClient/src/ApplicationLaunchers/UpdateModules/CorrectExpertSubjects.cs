/*
 * Before startup, runs a stored correction SQL script against the experts-subjects data, but only
 * when that table exists.
 */
using RBD.Client.Domain;
using RBD.Client.Services.ValidateChecker;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
	public class CorrectExpertSubjects : IPreStartActions
	{
		public void Execute()
		{
		    // Without this guard the script would run against databases that lack the table.
		    if (!SqlUtils.CheckExistTable("rbd_ExpertsSubjects")) return;
            var sql1 = DataValidatorScripts.CorrectExpertSubjects;
            Castle.ActiveRecord.Queries.SimpleQuery<int> query = new Castle.ActiveRecord.Queries.SimpleQuery<int>(typeof(RbdExpertsSubjects), Castle.ActiveRecord.Queries.QueryLanguage.Sql, sql1);
            query.Execute();
		}
	}
}
