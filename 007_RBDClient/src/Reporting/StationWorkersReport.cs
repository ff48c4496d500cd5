/*
 * Gathers the data for a report on station workers of the current region. GetItems builds one SQL
 * query whose where clause grows with optional filters on government, area, school, worker
 * position and worker role. It then loads every subject link of the region and, through
 * GetStations, the stations each worker is assigned to. The nested WorkerMapper holds those two
 * arrays and turns each raw worker row into a finished item with subject names, subject codes and
 * a station text. GetItems then keeps only the workers that match the chosen subjects.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using System.Collections.Generic;
using RBD.Client.Common.Entity.Reporting;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Transform;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class StationWorkersReport
    {
        /// <summary>
        /// Resolved anew on every read; its RegionCode limits every query here to the current
        /// region.
        /// </summary>
        static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Lists worker–station pairs for workers that are not deleted (DeleteType 0) and are
        /// linked with WorkerType 0, optionally narrowed to one government and one school.
        /// </summary>
        public static StationWorkerStationItem[] GetStations(Guid? governmentId, Guid? schoolId)
        {
            var query = new SimpleQuery<StationWorkerStationItem>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                String.Format(@"
            select 
	            SW.StationWorkerID as StationWorkerId,
                ST.StationCode,
                ST.StationName
            from 
	            rbd_StationWorkers SW
                inner join rbd_StationWorkerOnStation SWS on SWS.StationWorkerId = SW.StationWorkerID
                inner join rbd_Stations ST on ST.StationID = SWS.StationId
            where 
	            SW.DeleteType = 0 and SWS.WorkerType = 0 and SW.REGION = :region {0} {1}
            ",
                                governmentId.HasValue ? " and SW.GovernmentID = :governmentId " : String.Empty,
                                schoolId.HasValue ? " and SW.SchoolID = :schoolId " : String.Empty));

            // A parameter is bound only when its clause was added to the SQL above, so the format
            // arguments and these checks must change together.
            if (governmentId.HasValue) query.SetParameter("governmentId", governmentId.Value);
            if (schoolId.HasValue) query.SetParameter("schoolId", schoolId.Value);

            query.SetParameter("region", Key.RegionCode);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerStationItem)));
            return query.Execute() as StationWorkerStationItem[];
        }

        /// <summary>
        /// In positions and workerRoles the value -1 selects rows whose column is null. specs holds
        /// subject codes, hasNullSpec also keeps workers with no subject, and allSpecs asks for an
        /// exact match of subjects.
        /// </summary>
        public static StationWorkerItem[] GetItems(List<int> specs, bool hasNullSpec, bool allSpecs,  List<int> positions, Guid? moyo, Guid? area, Guid? ppe, Guid? oy, int[] workerRoles)
        {
            WorkerMapper Db = new WorkerMapper();
            // Example: positions {3, 5, -1} gives "3,5" with hasNullPosition true, so the where
            // clause gets "and (SW.WorkerPositionID in (3,5) or SW.WorkerPositionID is null)".
            // {-1} alone gives only the is-null test, and an empty list adds no position filter.
            var strPositions = String.Join(",", positions.Where(x => x != -1).Select(x => x.ToString()).ToArray());
            var hasNullPosition = positions.Count(x => x == -1) > 0;

            // Roles follow the same rule as positions, tested against the role found through the
            // worker's role property.
            var strWorkerRoles = String.Join(",", workerRoles.Where(x => x != -1).Select(x => x.ToString()).ToArray());
            var hasNullWorkerRole = workerRoles.Count(x => x == -1) > 0;

            var query = new SimpleQuery<StationWorkerItem>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                String.Format(@"
            select 
                SW.SchoolID as SchoolId,
                S.SchoolCode as  SchoolCode,
                S.ShortName,

                SW.StationWorkerID as StationWorkerId,
                SW.StationWorkerCode as Code,
                SW.Surname,
                SW.Name,
                SW.SecondName,
                SW.DocumentSeries as DocSeries,
                SW.DocumentNumber as DocName,
                SW.NotSchoolJob,
                SW.SchoolPosition as JobPosition,
                SWP.SWorkerPositionName as StationPosition,
                g.GovernmentCode as MsuCode,
                g.GovernmentID as MsuId,
                r.SWorkerRoleName,
                SW.Phones, 
                SW.Mails
            from 
                rbd_StationWorkers SW
                left join rbd_Schools S on S.SchoolID = SW.SchoolID and S.REGION = SW.REGION
                left join rbd_Governments g on g.GovernmentID = s.GovernmentID
                left join rbdc_SWorkerPositions SWP on SWP.SWorkerPositionID = SW.WorkerPositionID
                LEFT JOIN rbd_StationWorkerProperties pr ON SW.StationWorkerID = pr.StationWorkerID AND pr.PropertyType = :WorkerRoleCode
                LEFT JOIN rbdc_SWorkerRoles r ON r.SWorkerRoleID = CAST(pr.PropertyValue AS INT)
            where 
                SW.DeleteType = 0 and SW.REGION = :region {0} {1} {2} {3} {4}
            ",
            moyo.HasValue ? " and SW.GovernmentID = :moyo " : String.Empty,
            area.HasValue ? " and S.AreaFK = :area" : String.Empty,
            oy.HasValue ? " and SW.SchoolID = :oy " : String.Empty,
            strPositions.Length > 0 ? "and (SW.WorkerPositionID in (" + strPositions + ") " + (hasNullPosition ? "or SW.WorkerPositionID is null" : String.Empty) + ")" : (hasNullPosition ? "and SW.WorkerPositionID is null" : String.Empty),
            strWorkerRoles.Length > 0 ? "and (r.SWorkerRoleID in (" + strWorkerRoles + ") " + (hasNullWorkerRole ? "or r.SWorkerRoleID is null" : String.Empty) + ")" : (hasNullWorkerRole ? "and r.SWorkerRoleID is null" : String.Empty)));

            if (moyo.HasValue) query.SetParameter("moyo", moyo.Value);
            if (area.HasValue) query.SetParameter("area", area.Value);
            if (oy.HasValue) query.SetParameter("oy", oy.Value);
            // The role comes from the property row of type WorkerRole, whose value is cast to int
            // to join the role table. A worker without such a row has a null role, so it passes
            // the role filter only when -1 or no role was chosen.
            query.SetParameter("WorkerRoleCode", WorkerPropopertyType.WorkerRole);
   
            query.SetParameter("region", Key.RegionCode);
            query.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerItem)));
            var res = query.Execute() as StationWorkerItem[];

            // Loads the subject links of every worker in the region, not only of those returned
            // above; WorkerMapper picks out each worker's rows in memory.
            var subjQuery = new SimpleQuery<StationWorkerSubjectItem>(typeof(RbdStationWorkers), QueryLanguage.Sql,
                String.Format(@"
            select 
                SW.StationWorkerID as StationWorkerId,
                SW.SubjectCode,
                S.SubjectName
            from 
                rbd_StationWorkersSubjects SW
                inner join dat_Subjects S on S.SubjectCode = SW.SubjectCode
            where SW.REGION = :region "));
            subjQuery.SetParameter("region", Key.RegionCode);
            subjQuery.SetResultTransformer(Transformers.AliasToBean(typeof(StationWorkerSubjectItem)));
            Db.workerSubjects = subjQuery.Execute() as StationWorkerSubjectItem[];

            // Station links are narrowed only by government and school (moyo and oy), the same ids
            // the worker query uses for those two filters.
            Db.workerStations = GetStations(moyo, oy);

            // Func reads the two arrays assigned just above, so they must be filled before this
            // line.
            var items = res.Select(Db.Func).ToArray();

            // Subject filtering runs only when subjects or the "no subject" option were chosen;
            // otherwise every mapped worker is returned.
            if (specs.Count > 0 || hasNullSpec)
            {
                List<StationWorkerItem> converted = new List<StationWorkerItem>();

                foreach (var worker in items)
                {
                    var has = false;

                    // With allSpecs a worker is kept only if its subjects are exactly the chosen
                    // ones. For specs {1, 2}, a worker with codes {1, 2} has 2 names and 2 common
                    // codes and is kept, while one with {1, 2, 3} has 3 names and is dropped. The
                    // name count comes from SubjectList, and Intersect counts distinct codes.
                    if (allSpecs)
                    {
                        var count = worker.SubjectList.Count;
                        var specCount = specs.Count;
                        var publSpecCount = worker.SubjectCodesList.Intersect(specs).Count();

                        if (count == specCount && specCount == publSpecCount)
                        {
                            has = true;
                        }
                    }
                    else if (specs.Any())
                    {
                        // Without allSpecs, one common code is enough.
                        var publSpecCount = worker.SubjectCodesList.Intersect(specs).Count();
                        if (publSpecCount > 0)
                        {
                            has = true;
                        }
                    }
                    // When hasNullSpec is set, a worker with no subject is kept whatever the
                    // checks above decided.
                    if (hasNullSpec && worker.SubjectList.Count == 0)
                    {
                        has = true;
                    }

                    if (has)
                    {
                        converted.Add(worker);
                    }
                }

                return converted.ToArray();
            }

            return items;
        }

        /// <summary>
        /// Turns a raw query row into the report item; workerSubjects and workerStations must be
        /// assigned before Func is used.
        /// </summary>
        class WorkerMapper
        {
            public StationWorkerSubjectItem[] workerSubjects;
            public StationWorkerStationItem[] workerStations;

            /// <summary>
            /// SubjectList merges subject rows that share a name into one entry placed by its
            /// smallest code, so names are unique and ordered by code, while SubjectCodesList keeps
            /// every code. Stations is "code - name" pairs ordered by code and joined with ", ", or
            /// an empty string when none exist. A null ShortName, as when no school row joined,
            /// becomes an empty string.
            /// </summary>
            public StationWorkerItem Func(StationWorkerItem worker)
            {
                return new StationWorkerItem
                {
                    MsuId = worker.MsuId,
                    MsuCode = worker.MsuCode,

                    SchoolId = worker.SchoolId,
                    ShortName = worker.ShortName ?? String.Empty,
                    SchoolCode = worker.SchoolCode
                    ,
                    StationWorkerId = worker.StationWorkerId,
                    Code = worker.Code,
                    JobPosition = worker.JobPosition,
                    StationPosition = worker.StationPosition,
                    SWorkerRoleName = worker.SWorkerRoleName,
                    Surname = worker.Surname,
                    Name = worker.Name,
                    SecondName = worker.SecondName,
                    DocSeries = worker.DocSeries,
                    DocName = worker.DocName,
                    NotSchoolJob = worker.NotSchoolJob,
                    Mails = worker.Mails,
                    Phones = worker.Phones,
                    SubjectList = workerSubjects.Where(subj => subj.StationWorkerId == worker.StationWorkerId).GroupBy(c => c.SubjectName).Select(c => new { SubjectCode = c.Min(x => x.SubjectCode), SubjectName = c.Key }).OrderBy(c => c.SubjectCode).Select(c => c.SubjectName).ToList(),
                    SubjectCodesList = workerSubjects.Where(subj => subj.StationWorkerId == worker.StationWorkerId).Select(c => c.SubjectCode).ToList(),
                    Stations = String.Join(", ", workerStations.Where(x => x.StationWorkerId == worker.StationWorkerId)
                        .OrderBy(x => x.StationCode).Select(x => String.Format("{0} - {1}", x.StationCode, x.StationName)).ToArray())
                };
            }
        }
    }
}
