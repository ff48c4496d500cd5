/*
 * Builds one native SQL query for the participants to export for certificate checking, each row
 * with the participant's registration school and document. The selected areas, governments and
 * schools and the two flags each add a WHERE clause only when they are in use. Each list that is
 * in use is then bound to its named parameter, and the rows are mapped onto
 * ParticipantFbsExportEntity by column alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.FilterControls;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Участники для выгрузки в ФИС «Результаты ЕГЭ» (проверка свидетельств).
    /// </summary>
    public partial class RbdParticipants
    {
        /// <summary>
        /// Участники, зарегистрированные на экзамены (только дополнительного этапа — по флагу),
        /// ОО выбранных АТЕ, МСУ и ОО; по флагу — без уже загруженных свидетельств.
        /// </summary>
        public static ParticipantFbsExportEntity[] FindFbsExportEntites(PPEControl ppeFilter, bool additionWaveOnly, bool dontExportFbsVerified, List<Guid> schools)
        {
            // An empty or null selection becomes null, so neither its IN clause nor its parameter
            // list is added. An empty list therefore means no filter by that object, not "match
            // nothing".
            var areas = ppeFilter.SelectedAreasList != null && ppeFilter.SelectedAreasList.Count > 0 ? ppeFilter.SelectedAreasList.ToArray() : null;
            var governments = ppeFilter.SelectedGovernmentsList != null && ppeFilter.SelectedGovernmentsList.Count > 0 ? ppeFilter.SelectedGovernmentsList.ToArray() : null;
            var schoolIds = schools != null && schools.Count > 0 ? schools.ToArray() : null;

            // Slot {0} sits inside the EXISTS, so the wave filter asks for at least one registered
            // exam with wave code 3. It does not ask that every exam be in that wave. Slots {1} to
            // {4} add the area, government, school and already-loaded-certificate conditions.
            var sql = string.Format(@"
                SELECT s.SchoolID AS SchoolId, s.SchoolCode AS SchoolCode, s.SchoolName AS SchoolName,
                    p.ParticipantID AS ParticipantId, p.Surname AS Surname, p.Name AS Name, p.SecondName AS SecondName,
                    p.DocumentSeries AS DocumentSeries, p.DocumentNumber AS DocumentNumber
                FROM rbd_Participants p
                JOIN rbd_Schools s ON s.SchoolID = p.SchoolRegistration
                WHERE p.DeleteType = 0 AND s.DeleteType = 0
                    AND EXISTS (SELECT 1 FROM rbd_ParticipantsExams pe JOIN dat_Exams ex ON ex.ExamGlobalID = pe.ExamGlobalID
                                WHERE pe.ParticipantID = p.ParticipantID {0})
                    {1} {2} {3} {4}
                ORDER BY s.SchoolCode, p.Surname, p.Name, p.SecondName",
                additionWaveOnly ? " AND ex.WaveCode = 3 " : string.Empty,
                areas != null ? " AND s.AreaFK IN (:areas) " : string.Empty,
                governments != null ? " AND s.GovernmentID IN (:governments) " : string.Empty,
                schoolIds != null ? " AND s.SchoolID IN (:schools) " : string.Empty,
                dontExportFbsVerified ? " AND NOT EXISTS (SELECT 1 FROM fbs_ExamCertificates cert WHERE cert.ParticipantID = p.ParticipantID) " : string.Empty);

            // A parameter list is set only when its clause was put into the text, because the two
            // are chosen by the same null checks.
            var query = new SimpleQuery<ParticipantFbsExportEntity>(typeof(RbdParticipants), QueryLanguage.Sql, sql);
            if (areas != null) query.SetParameterList("areas", areas);
            if (governments != null) query.SetParameterList("governments", governments);
            if (schoolIds != null) query.SetParameterList("schools", schoolIds);
            // AliasToBean fills properties by the column aliases, so each AS name in the SELECT
            // must match a property of ParticipantFbsExportEntity.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantFbsExportEntity)));
            return query.Execute();
        }
    }
}
