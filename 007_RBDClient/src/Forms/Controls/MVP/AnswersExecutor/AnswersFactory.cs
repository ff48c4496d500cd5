using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.AnswersExecutor
{
    /// <summary>
    /// Основа списков результатов экзаменов: МСУ, ОО регистрации участника и вид тестирования
    /// задаются при создании и ограничивают запросы наследников.
    /// </summary>
    public abstract class AnswersFactory : AbstractFactory<ParticipantAnswerMain>
    {
        protected AnswersFactory(Guid? government, Guid? yo, TestTypeCode testTypeCode)
        {
            Government = government;
            Yo = yo;
            TestTypeCode = testTypeCode;
        }

        protected TestTypeCode TestTypeCode { get; private set; }

        /// <summary>
        /// Столбец таблицы, если он известен, задаёт первый порядок; ФИО всегда следуют за ним.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            var result = new SqlSortObject(pager.SortOrder);
            switch (pager.ColumnName)
            {
                case "SchoolColumn": result.AddFieldName("SchoolCode"); break;
                case "StationColumn": result.AddFieldName("StationCode"); break;
                case "Exam": result.AddFieldName("ExamDate", "SubjectName"); break;
                case "Status": result.AddFieldName("ProcessConditionName"); break;
                case "Mark100": result.AddFieldName("Mark100"); break;
                case "Mark5": result.AddFieldName("Mark5"); break;
            }
            result.AddFieldName("p.Surname", "p.Name", "p.SecondName");
            return result;
        }

        /// <summary>
        /// Страница результатов: {0} условие на МСУ, {1} на ОО, {2} сколько строк прочитать с
        /// начала (до конца страницы), {3} строк на странице, {4} порядок таблицы, {5} обратный
        /// порядок, {6} условие на вид тестирования, {7} первичный балл (с запятой после),
        /// {8} соединение с устной частью, {9} условие на устную часть.
        /// </summary>
        protected static readonly string QueryAnswerMain = @"
            SELECT TOP {3} * FROM (
                SELECT TOP {3} * FROM (
                    SELECT TOP {2} {7}
                        h.HumanTestID AS Id,
                        school.SchoolCode AS SchoolCode,
                        h.StationCode AS StationCode,
                        p.Surname AS Surname,
                        p.SecondName AS SecondName,
                        p.Name AS Name,
                        p.DocumentSeries AS DocumentSeries,
                        p.DocumentNumber AS DocumentNumber,
                        pc.ProcessConditionName AS ProcessConditionName,
                        m.Mark100 AS Mark100,
                        COALESCE(m.Mark5, 0) AS Mark5,
                        h.ExamDate AS ExamDate,
                        s.SubjectName AS SubjectName
                    FROM res_HumanTests h
                    JOIN dat_Subjects s ON s.SubjectCode = h.SubjectCode
                    LEFT JOIN res_Marks m ON m.HumanTestID = h.HumanTestID AND m.region = h.region
                    {8}
                    JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                    JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                    JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
                    LEFT JOIN rbdc_ProcessConditions pc ON pc.ProcessConditionCode = h.ProcessCondition
                    WHERE p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0 {0} {1} {6} {9}
                    ORDER BY {4}
                ) AS p
                ORDER BY {5}
            ) AS p
            ORDER BY {4}";

        /// <summary>
        /// Число результатов: {0} МСУ, {1} ОО, {2} вид тестирования.
        /// </summary>
        protected static readonly string QueryAnswerCount = @"
            SELECT COUNT(*)
            FROM res_HumanTests h
            JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
            JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
            JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
            WHERE p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0 {0} {1} {2}";
    }
}
