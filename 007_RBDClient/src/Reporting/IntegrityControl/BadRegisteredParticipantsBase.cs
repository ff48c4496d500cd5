/*
 * Lists the participants registered for at least one exam of the given test type whose p.Gia meets
 * the SqlHelper.FlagIsNotSet condition for the given form. It returns their count and names as a
 * report, with a flag set when the list is not empty. The derived classes choose the form and test
 * type pair.
 */
using System.Text;
using Castle.ActiveRecord.Queries;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class BadRegisteredParticipantsBase : IntegrityBase
    {
        #region Methods (1) 

        // Protected Methods (1) 

        protected static string CheckInner(out bool haserror, Gia gia, TestTypeCode testTypeCode)
        {
            // On MSSQL the name parts are joined with + and a space literal, while other databases
            // use ||, which adds no separator.
            string concatOperation = Config.ConnectionType == ConnectionType.Mssql ? " + ' ' + " : " || ";

            //Составляем запрос 
            var nameQuery = new SimpleQuery<string>(typeof(RbdParticipants), QueryLanguage.Sql,
                string.Format(@"SELECT p.Surname {0} p.Name {0} p.SecondName AS FIO
                FROM rbd_Participants p
                WHERE {2}
	                AND EXISTS(SELECT * 
		                FROM rbd_ParticipantsExams pe
		                JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
		                WHERE p.ParticipantID = pe.ParticipantID
			                AND e.TestTypeCode = {1})
                GROUP BY p.Surname, p.Name, p.SecondName", concatOperation, (int)testTypeCode, SqlHelper.FlagIsNotSet("p.Gia", (int)gia)));
            // Rows are grouped by full name, so participants with identical names are counted
            // once.
            var containers = nameQuery.Execute();

            var sb = new StringBuilder();
            foreach (var name in containers)
            {
                sb.AppendLine(name);
            }

            string result = string.Format("{0} - количество участников, с регистрациями на экзамен без указанной формы ГИА '{1}'", containers.Length, gia.GetDescription());

            // haserror is true only when the list is not empty, and only then are the names
            // appended to the message.
            haserror = containers.Length > 0;
            
            if (containers.Length > 0)
            {
                result = string.Format("{0}. Список участников:\n\r{1}", result, sb);
            }
            return result;
        }
        #endregion Methods 
    }
}
