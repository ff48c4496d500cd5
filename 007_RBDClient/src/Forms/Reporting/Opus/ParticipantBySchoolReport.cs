using System;
using System.Windows.Forms;
using System.Linq;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Services.Reporting;
using RBD.Client.Domain;
using RBD.Common.Extensions;
using Castle.ActiveRecord;
using RBD.Client.Extensions;
using RBD.Common;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity.Reporting.Opus;
using NHibernate.Transform;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.Opus
{
    /// <summary>
    /// Queries the participants of one exam together with their registration school and the school
    /// linked to them for that exam.
    /// </summary>
    class ParticipantBySchoolReport
    {
        private static TORNETOR.Client.Dto.Interfaces.IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Dto.Interfaces.IKeyCode>();
            }
        }

        static ParticipantBySchoolItem[] GetPeoples(int exam, Guid? governmentId, Guid? areaId, Guid? schoolId)
        {
            // Only the optional filter clauses are spliced into the SQL text. Every value is still
            // bound through a named parameter, and each clause must stay paired with its
            // SetParameter call below.
            var sq = new SimpleQuery<ParticipantBySchoolItem>(typeof(RbdStations), QueryLanguage.Sql,
                string.Format(
            @"
                               
            select
	            G.GovernmentID as GovernmentId,
                G.GovernmentCode,
                G.GovernmentName,
                
                A.AreaID as AreaId,
                A.AreaCode,
                A.AreaName,
                
                SS.SchoolID as SSchoolId,
                SS.SchoolCode as SSchoolCode,
                SS.SchoolName as SSchoolName,
                SS.LawAddress as SSchoolLawAddress,
                SS.Address as SSchoolFactAddress,
                
                S.SchoolID as SchoolId,
                S.SchoolCode as SchoolCode,
                S.SchoolName as SchoolName,
                S.Address as SchoolFactAddress,
                S.LawAddress as SchoolLawAddress,
                
                P.Surname,
                P.Name,
                P.SecondName,
                P.pClass
                
            from 
	            rbd_Participants P
                inner join rbd_ParticipantsExams PE on PE.ParticipantID = P.ParticipantID
                inner join rbd_ParticipantsExamsOnSchool PES on PES.ParticipantsExamsID = PE.ParticipantsExamsID
                inner join rbd_Schools SS on PES.SchoolID = SS.SchoolID
                inner join rbd_Schools S on P.SchoolRegistration = S.SchoolID
                inner join rbd_Governments G on G.GovernmentID = S.GovernmentID
                inner join rbd_Areas A on A.AreaID = S.AreaFK
            where
                P.DeleteType = 0
	            and S.REGION = :region and PE.ExamGlobalID = :exam {0} {1} {2}

            ", governmentId.HasValue ? @" and S.GovernmentID = :governmentId " : string.Empty,
                   areaId.HasValue ? @" and S.AreaFK = :areaId " : string.Empty, schoolId.HasValue ? @" and S.SchoolID = :schoolId " : string.Empty
            ), new object[] { });
            sq.SetParameter("region", Key.RegionCode);
            sq.SetParameter("exam", exam);
            if (governmentId.HasValue)
                sq.SetParameter("governmentId", governmentId.Value);
            if (areaId.HasValue)
                sq.SetParameter("areaId", areaId.Value);
            if (schoolId.HasValue)
                sq.SetParameter("schoolId", schoolId.Value);
            // AliasToBean maps columns to properties by their alias, so every alias in the select
            // must match a property of ParticipantBySchoolItem.
            sq.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantBySchoolItem)));
            return sq.Execute();
        }

        /// <summary>
        /// Returns an array that is empty, not null, when nothing matches, which the presenter's
        /// Length check relies on.
        /// </summary>
        public static ParticipantBySchoolItem[] GetItems(int exam, Guid? governmentId, Guid? areaId, Guid? schoolId)
        {
            ParticipantBySchoolItem[] peopleByStations = GetPeoples(exam, governmentId, areaId, schoolId);
            return peopleByStations;
        }
    }


}
