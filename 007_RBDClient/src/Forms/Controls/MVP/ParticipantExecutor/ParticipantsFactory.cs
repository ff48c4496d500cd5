using System;
using RBD.Client.Domain;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Участники региона (МСУ, ОО, если заданы) постранично, в порядке столбца таблицы участников.
    /// </summary>
    public abstract class ParticipantsFactory : AbstractFactory<RbdParticipants>
    {
        protected ParticipantsFactory(int? region, Guid? moyo, Guid? oy)
        {
            Region = region;
            Government = moyo;
            Yo = oy;
        }

        /// <summary>
        /// Maps the participant grid's column names to SQL fields (p: rbd_Participants, s:
        /// rbd_Schools, g: rbd_Governments); the full name always follows as the tiebreak.
        /// </summary>
        protected override SqlSortObject SortString(PagerController pager)
        {
            var sort = new SqlSortObject(pager.SortOrder);
            switch (pager.ColumnName)
            {
                case "PClassColumn":
                    sort.AddFieldName("p.pClass");
                    break;
                case "DocSeriesColumn":
                    sort.AddFieldName("p.DocumentSeries", "p.DocumentNumber");
                    break;
                case "DocumentNumColumn":
                    sort.AddFieldName("p.DocumentNumber");
                    break;
                case "SchoolColumn":
                    sort.AddFieldName("s.SchoolCode");
                    break;
                case "CodeMSU":
                    sort.AddFieldName("g.GovernmentCode");
                    break;
            }
            sort.AddFieldName("p.Surname", "p.Name", "p.SecondName");
            return sort;
        }
    }
}
