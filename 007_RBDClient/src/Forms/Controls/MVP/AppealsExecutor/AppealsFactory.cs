/*
 * Base for appeal lists read page by page through native SQL. The constructor stores the
 * government and school filters, SortString turns the grid's sort column into SQL sort fields, and
 * subclasses format the page and count strings with their own conditions and that order. Paging
 * works by nested TOP: for 20 rows on the third page, {2} is 60 and {3} is 20. The inner query
 * takes rows 1 to 60, the middle one takes the last 20 of those in reverse order (rows 41 to 60),
 * and the outer one restores the grid order.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.AppealsExecutor
{
    /// <summary>
    /// Основа списков апелляций: МСУ и ОО регистрации участника задаются при создании и
    /// ограничивают запросы наследников.
    /// </summary>
    public abstract class AppealsFactory : AbstractFactory<ParticipantAppealMain>
    {
        /// <summary>
        /// Government and Yo are members of a base class; subclasses turn them into the {0} and {1}
        /// conditions.
        /// </summary>
        protected AppealsFactory(Guid? government, Guid? yo)
        {
            Government = government;
            Yo = yo;
        }

        /// <summary>
        /// Столбец таблицы, если он известен, задаёт первый порядок; ФИО всегда следуют за ним.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            // Starts from the grid's sort direction; each AddFieldName appends fields after the
            // ones already added.
            var result = new SqlSortObject(pager.SortOrder);
            // Only the listed column names add a leading field; any other column leaves the order
            // to the name fields alone.
            switch (pager.ColumnName)
            {
                case "CodeOy": result.AddFieldName("SchoolCode"); break;
                case "CodePPE": result.AddFieldName("StationCode"); break;
                // Document sorts by series first, then by number.
                case "Document": result.AddFieldName("p.DocumentSeries", "p.DocumentNumber"); break;
                case "AppealTypeName": result.AddFieldName("AppealTypeName"); break;
                // The CreateDate column maps to the CreateTime alias of the query.
                case "CreateDate": result.AddFieldName("CreateTime"); break;
                case "AppealConditionName": result.AddFieldName("AppealConditionName"); break;
            }
            // Full name always closes the order; for example, sorting by CodeOy gives SchoolCode,
            // p.Surname, p.Name, p.SecondName. The p prefix resolves both in the inner query and
            // in the outer ones, whose derived tables are also named p.
            result.AddFieldName("p.Surname", "p.Name", "p.SecondName");
            return result;
        }

        /// <summary>
        /// Страница апелляций: {0} условие на МСУ, {1} на ОО, {2} сколько строк прочитать с начала
        /// (до конца страницы), {3} строк на странице, {4} порядок таблицы, {5} обратный порядок.
        /// Внутренний запрос берёт первые {2} строк, следующий — последние {3} из них, внешний
        /// возвращает им порядок таблицы.
        /// </summary>
        protected string queryAppealMain = @"
            SELECT TOP {3} * FROM (
                SELECT TOP {3} * FROM (
                    SELECT TOP {2}
                        a.AppealID AS Id,
                        h.SubjectCode AS SubjectCode,
                        s.SubjectName AS SubjectName,
                        h.ExamDate AS ExamDate,
                        school.SchoolCode AS SchoolCode,
                        h.StationCode AS StationCode,
                        h.AuditoriumCode AS AuditoriumCode,
                        p.Surname AS Surname,
                        p.SecondName AS SecondName,
                        p.Name AS Name,
                        p.DocumentSeries AS DocumentSeries,
                        p.DocumentNumber AS DocumentNumber,
                        at.AppealTypeName AS AppealTypeName,
                        ac.AppealConditionName AS AppealConditionName,
                        a.CreateTime AS CreateTime,
                        a.DeclinedByCommittee AS DeclinedByCommittee,
                        a.AppealComment AS AppealComment,
                        ai.IdentityValue AS IdentityValue
                    FROM ac_Appeals a
                    LEFT JOIN ac_AppealIdentities ai ON ai.AppealID = a.AppealID
                    JOIN res_HumanTests h ON h.HumanTestID = a.HumanTestFK
                    JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                    JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                    JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                    JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
                    LEFT JOIN rbdc_AppealConditions ac ON ac.AppealConditionCode = a.AppealCondition
                                                    AND ac.AppealTypeCode = a.AppealType
                    LEFT JOIN rbdc_AppealTypes at ON at.AppealTypeCode = a.AppealType
                    WHERE p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0 {0} {1}
                    ORDER BY {4}
                ) AS p
                ORDER BY {5}
            ) AS p
            ORDER BY {4}";

        /// <summary>
        /// Число апелляций с теми же условиями: {0} МСУ, {1} ОО.
        /// </summary>
        protected string queryAppealCount = @"
            SELECT COUNT(*)
            FROM ac_Appeals a
            JOIN res_HumanTests h ON h.HumanTestID = a.HumanTestFK
            JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
            JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
            JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
            WHERE p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0 {0} {1}";
    }
}
