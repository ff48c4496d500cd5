/*
 * Lists the non-deleted classes of the school given to the constructor, with their year, profile
 * and parallel, an activity flag as an integer and the count of participants linked to each class.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Participants
{
    public class SchoolClassEntityQuery : ReportBaseQuery<SchoolClassEntity>
    {
        public SchoolClassEntityQuery(Guid schoolId)
        {
            SchoolId = schoolId;
        }

        protected override string Query
        {
            get
            {
                // A null IsActive becomes 0, and ChooseLockedInt counts the class's participants
                // with DeleteType 0 or 15, giving 0 for none. Inner joins drop a class whose year,
                // profile or parallel row is missing.
                return @"SELECT sc.SchoolClassID Id,
                            sc.SchoolClassCode Code,
                            sc.SchoolClassDescription Description,
                            cp.ClassProfileID ProfileId,
	                        cp.ClassProfileName ProfileName,
                            y.YearCode YearCode,
                            p.ClassParallelID,
							p.ClassParallelName,
							coalesce(sc.IsActive, 0) IsActiveInt,

	                        (SELECT COUNT(*)
		                    FROM rbd_Participants p
		                    WHERE p.SchoolClassID = sc.SchoolClassID
			                    AND p.DeleteType IN (0, 15)) ChooseLockedInt

                    FROM rbd_SchoolClasses sc
                    JOIN rbdc_Years y ON y.YearID = sc.YearID
                    JOIN rbdc_ClassProfiles cp ON cp.ClassProfileID = sc.ClassProfileID
					JOIN rbdc_ClassParallels p ON p.ClassParallelID = sc.ClassParallelID
                    WHERE sc.SchoolID = :SchoolId
	                    AND sc.DeleteType = 0";
            }
        }

        [Parameter]
        public Guid SchoolId { get; private set; }
    }
}
