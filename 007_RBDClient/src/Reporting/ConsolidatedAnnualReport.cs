/*
 * Builds a regional summary of exam-preparation data and displays it as a report. Show first
 * gathers numbers through private helpers, and all of them except TotalVALNOREN run one HQL query
 * filtered by the region code read from Key. It then arranges the numbers into an ordered list of
 * CAReportItem rows, with section headers in between. That list, a signature text and a region
 * title go to ReportingService to be shown. The grouped helpers return rows mapped by the aliases
 * item and intval, and Show restyles those rows before appending them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Services.Reporting;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Extensions;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Domain;

namespace RBD.Client.Reporting
{
    public class ConsolidatedAnnualReport
    {
        /// <summary>
        /// Each read creates a new ReportingService; Show reads it once and chains every call on
        /// that result, so splitting the chain across several reads would spread the parameters
        /// over separate instances.
        /// </summary>
        private static ReportingService ReportingSerivce
        {
            get { return new ReportingService(); }
        }

        /// <summary>
        /// Resolved from the container on every read, so each query helper triggers its own
        /// resolution of the current key.
        /// </summary>
        private IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public void Show(Form ownerForm)
        {
            // Both sums are read once and reused, so the total row always equals its two sub-rows,
            // e.g. 120 and 80 give a total of 200.
            var s9 = People9();
            var s11 = People11();
            var items = new List<CAReportItem> 
            {
                new CAReportItem("Основные данные этапа подготовки", string.Empty, true),
                new CAReportItem("Участники ГИА(ЕГЭ):", TotalParticipants(), true, false), 
                new CAReportItem("ОО:", TotalSchools()),
                new CAReportItem("Учашихся в ОО всего:", s9 + s11, true, false),
                new CAReportItem("Предвыпускные классы:", s9, false, true),
                new CAReportItem("Выпускные классы:", s11, false, true),
                new CAReportItem("Аудиторий в ОО:", TotalAuditoriums()),
                new CAReportItem("Мест в аудиториях ОО:", TotalAuditoriumplaces()), 
                new CAReportItem("ППЭ:", TotalStations()),
                new CAReportItem("Сводные данные о работниках", string.Empty, true),
                new CAReportItem("Общее количество работников ППЭ:", TotalStationWorkers()),
                new CAReportItem("Из них: ")
             };
            
            // Rows arrive with the bare position name in item; here they are made non-bold and
            // indented, and their text gets a prefix, e.g. position "X" becomes "- в должности X".
            var workerbypos = StationWorkersByPosition();
            workerbypos.ForEach(x => {
                    x.bold = false;
                    x.shift = true;
                    x.item = string.Format("- в должности {0}",x.item);
            });
            items.AddRange(workerbypos);

            items.Add(new CAReportItem("Специализация работников ППЭ по предметам", string.Empty));
            // Subject rows keep the bare subject name and come ordered by SubjectCode; only their
            // styling is changed.
            var subsrepo = StationWorkersBySubjSubRepot();
            subsrepo.ForEach(x => {
                x.bold = false;
                x.shift = true;
            });
            items.AddRange(subsrepo);

            items.Add(new CAReportItem("Сводные данные об экспертах", string.Empty, true));
            // The subject name is wrapped in quotes inside the label; counts come from the
            // per-subject expert query.
            var expsubsrepo = ExpertsSubRepot();
            expsubsrepo.ForEach(x =>
            {
                x.bold = false;
                x.shift = true;
                x.item = string.Format("Экспертов по предмету: \"{0}\"",x.item);
            });
            items.AddRange(expsubsrepo);

            items.Add(new CAReportItem("Всего экспертов: ", TotalExperts()));
            items.Add(new CAReportItem("Из них имеют: "));
            var expbyeduts = ExpertsByEdyTypes();
            expbyeduts.ForEach(x =>
            {
                x.bold = false;
                x.shift = true;
            });
            items.AddRange(expbyeduts);

            // Counts only experts whose PrecedingYear is above zero.
            items.Add(new CAReportItem("Всего экспертов, участовавщих в ЕГЭ прошлых лет: ", LastYearExperts()));
            items.Add(new CAReportItem("Дополнительные сведения в региональной БД", string.Empty, true));
            items.Add(new CAReportItem("Муниципальных органов самоуправления:", TotalATE()));
            // TotalVALNOREN queries nothing and always yields 1.
            items.Add(new CAReportItem("KCA:", TotalVALNOREN()));
            items.Add(new CAReportItem("ОИВ/МСУ:", TotalGov()));
            items.Add(new CAReportItem("ОКАТО:", TotalTowns()));

            
            // The date comes from the ToShortDate extension applied to today's date; the embedded
            // newlines split the text into separate signature lines.
            var sign = string.Format("Со сводными данными по подготовке к проведению ЕГЭ на {0} ознакомлен\n" +
                "Руководитель РЦОИ/ППОИ: __________/______/\n" + 
                "МП", DateTime.Today.ToShortDate());

            // The title parameter joins the region code and the region name with " - ", and the
            // item list is passed under the data source name "reportItems".
            ReportingSerivce.
                AddParam("sign", sign).
                AddParam("valnorenName", string.Format("{0} - {1}",Key.RegionCode,ValnorenName())).
                AddDataSource("reportItems", items).
                ShowReport("ConsolidatedAnnualReport", ownerForm);
        }

        private string ValnorenName()
        {
            // Reads the region's name from the rbd_CurrentRegion row whose REGION matches the
            // current code.
            var query = new ScalarQuery<string>(typeof(RbdSchools), QueryLanguage.Hql,
@" 
                SELECT c.Name FROM rbd_CurrentRegion AS c WHERE c.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int TotalParticipants()
        {
            // Only rows with DeleteType 0 are counted, a filter shared by most of the counters
            // below.
            var query = new ScalarQuery<Int32>(typeof(RbdSchools), QueryLanguage.Hql,
@" 
                SELECT COUNT(*) FROM rbd_Participants AS p WHERE p.DeleteType = 0 AND p.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int TotalSchools()
        {
            var query = new ScalarQuery<Int32>(typeof(RbdSchools), QueryLanguage.Hql,
@" 
                SELECT COUNT(*) FROM rbd_Schools AS s WHERE s.DeleteType = 0 AND s.REGION =:reg");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int People9()
        {
            // SUM over no matching schools returns null rather than 0, hence the nullable result
            // type and the fallback to 0.
            var query = new ScalarQuery<Int32?>(typeof(RbdSchools), QueryLanguage.Hql,
@" 
                SELECT SUM(s.People9) FROM  rbd_Schools AS s WHERE s.DeleteType = 0 AND s.REGION = :reg");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute() ?? 0;
        }

        private int People11()
        {
            // Same null-to-zero handling as People9, for the People11 column.
            var query = new ScalarQuery<Int32?>(typeof(RbdSchools), QueryLanguage.Hql,
@" 
                SELECT SUM(s.People11) FROM  rbd_Schools AS s WHERE s.DeleteType = 0 AND s.REGION = :reg");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute() ?? 0;
        }

        private int TotalAuditoriums()
        {
            // The inner joins make an auditorium count only if its station and that station's
            // school are both undeleted and in the same region; auditoriums at stations without
            // such a school are left out.
            var query = new ScalarQuery<Int32>(typeof(RbdAuditoriums), QueryLanguage.Hql,
@" 
                SELECT count(*) FROM 
	                rbd_Auditoriums AS a
                JOIN
	                rbd_Stations AS st ON a.StationID = st.StationID AND st.DeleteType = 0 AND st.REGION = :reg 
                JOIN 
	                rbd_Schools AS s ON st.SchoolFK = s.SchoolID AND s.DeleteType = 0 AND s.REGION = :reg 
                WHERE 
	                a.DeleteType = 0 AND a.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int TotalStations()
        {
            // Counts every undeleted station in the region, including ones without a matching
            // school, so it is not limited in the same way as the auditorium count.
            var query = new ScalarQuery<Int32>(typeof(RbdAuditoriums), QueryLanguage.Hql,
@" 
                SELECT COUNT(*) FROM rbd_Stations AS s WHERE s.DeleteType = 0 AND s.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int TotalAuditoriumplaces()
        {
            // Places are reached through auditorium, station and school, and each link must be
            // undeleted and in the region; the place's own REGION is not checked, and places with
            // IsBad set are excluded.
            var query = new ScalarQuery<Int32>(typeof(RbdAuditoriums), QueryLanguage.Hql,
@" 
                SELECT count(*) FROM
	                rbd_Places AS p
                JOIN	
	                rbd_Auditoriums AS a ON p.AuditoriumID = a.AuditoriumID AND a.DeleteType = 0 AND a.REGION = :reg
                JOIN
	                rbd_Stations AS st ON a.StationID = st.StationID AND st.DeleteType = 0 AND st.REGION = :reg
                JOIN 
	                rbd_Schools AS s ON st.SchoolFK = s.SchoolID AND s.DeleteType = 0 AND s.REGION = :reg
                WHERE 
	                p.IsBad = 0 ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        /// <summary>
        /// Counts workers whatever their position, so the per-position rows need not add up to this
        /// number if a worker's position is missing from the position list.
        /// </summary>
        private int TotalStationWorkers()
        {
            var query = new ScalarQuery<Int32>(typeof(RbdStationWorkers), QueryLanguage.Hql,
@"
                SELECT COUNT(*) FROM rbd_StationWorkers AS w WHERE w.DeleteType = 0 AND w.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private List<CAReportItem> StationWorkersByPosition()
        {
            // Starting from the position list with a LEFT JOIN keeps positions that have no
            // workers, and they show 0 because COUNT ignores nulls. The worker filters sit in the
            // ON clause so they do not turn the join into an inner one.
            var query = new SimpleQuery<CAReportItem>(typeof(RbdExperts), QueryLanguage.Hql,
@"
                SELECT  p.SWorkerPositionName as item, COUNT(CAST(w.StationWorkerID AS VARCHAR(38))) as intval FROM  
	                rbdc_SWorkerPositions AS p
                LEFT JOIN 
	                rbd_StationWorkers AS w ON p.SWorkerPositionID = w.WorkerPositionID AND w.DeleteType =0 AND w.REGION = :reg
                GROUP BY 
	                p.SWorkerPositionName	 ");
            // AliasToBean fills CAReportItem members named after the aliases item and intval, so
            // those aliases must match the member names.
            query.SetResultTransformer(Transformers.AliasToBean(typeof(CAReportItem)));
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute().ToList();
        }

        private List<CAReportItem> StationWorkersBySubjSubRepot()
        {
            // A link to a deleted or out-of-region worker yields a null worker id and is not
            // counted. Grouping by both name and code keeps same-named subjects apart and allows
            // ordering by code.
            var query = new SimpleQuery<CAReportItem>(typeof(RbdExperts), QueryLanguage.Hql,
@"
	            SELECT 
                	s.SubjectName AS item, COUNT( CAST(w.StationWorkerID AS VARCHAR(38))) AS intval
                FROM 
					dat_Subjects as s
				LEFT JOIN 
					rbd_StationWorkersSubjects ws ON s.SubjectCode = ws.SubjectCode
				LEFT JOIN 
					rbd_StationWorkers w ON ws.StationWorkerID = w.StationWorkerID AND w.DeleteType = 0 AND w.REGION = :reg
				GROUP BY	
	                s.SubjectName, s.SubjectCode
				ORDER BY
					s.SubjectCode ");
            query.SetResultTransformer(Transformers.AliasToBean(typeof(CAReportItem)));
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute().ToList();
        }

        private List<CAReportItem> ExpertsSubRepot()
        {
            // Mirrors the worker-by-subject query but filters experts by IsDeleted instead of
            // DeleteType.
            var query = new SimpleQuery<CAReportItem>(typeof(RbdExperts), QueryLanguage.Hql,
@"
                SELECT 
                	s.SubjectName AS item, COUNT( CAST(e.ExpertID AS VARCHAR(38))) AS intval
                FROM 
					dat_Subjects as s 
                LEFT JOIN 
	                rbd_ExpertsSubjects AS es ON s.SubjectCode = es.SubjectCode
                LEFT JOIN 
					rbd_Experts AS e ON es.ExpertID = e.ExpertID  AND e.IsDeleted = 0 AND e.REGION = :reg
                GROUP BY 
	                s.SubjectName, s.SubjectCode
				ORDER BY
					s.SubjectCode  ");
            query.SetResultTransformer(Transformers.AliasToBean(typeof(CAReportItem)));
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute().ToList();
        }

        private int TotalExperts()
        {
            // Experts use the IsDeleted flag rather than DeleteType as their deletion marker.
            var query = new ScalarQuery<Int32>(typeof(RbdExperts), QueryLanguage.Hql,
@"
	            SELECT COUNT(CAST(e.ExpertID AS VARCHAR(38))) FROM rbd_Experts AS e 
	            WHERE e.IsDeleted = 0 AND e.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int LastYearExperts()
        {
            var query = new ScalarQuery<Int32>(typeof(RbdExperts), QueryLanguage.Hql,
@"
	            SELECT COUNT(CAST(e.ExpertID AS VARCHAR(38))) FROM rbd_Experts AS e 
	            WHERE e.IsDeleted = 0 AND e.PrecedingYear > 0  AND  e.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private List<CAReportItem> ExpertsByEdyTypes()
        {
            // Grouped by name only, so types sharing a name merge into one row. Experts whose
            // EduTypeFK matches no type appear in no row, so these rows can add up to less than
            // TotalExperts.
            var query = new SimpleQuery<CAReportItem>(typeof(RbdExperts), QueryLanguage.Hql,
@"
			    SELECT 
				    t.EduTypeName AS item, COUNT(CAST(e.ExpertID AS VARCHAR(38))) AS intval
			    FROM 
				    rbdc_EducationTypes AS t
			    LEFT JOIN
				    rbd_Experts AS e ON t.EduTypeID = e.EduTypeFK AND e.IsDeleted = 0 AND e.REGION = :reg
			    GROUP BY
				    t.EduTypeName ");
            query.SetResultTransformer(Transformers.AliasToBean(typeof(CAReportItem)));
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute().ToList();
        }

        private int TotalATE()
        {
            var query = new ScalarQuery<Int32>(typeof(RbdAreas), QueryLanguage.Hql,
@"
                SELECT COUNT(*) FROM rbd_Areas AS s WHERE s.IsDeleted = 0 AND s.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        /// <summary>
        /// Returns a fixed 1 without touching the database.
        /// </summary>
        private static int TotalVALNOREN()
        {
            return 1;
        }

        private int TotalGov()
        {
            var query = new ScalarQuery<Int32>(typeof(RbdAreas), QueryLanguage.Hql,
@"
                SELECT COUNT(*) FROM rbd_Governments AS s WHERE s.DeleteType = 0 AND s.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }

        private int TotalTowns()
        {
            // Unlike the other counters, no deletion filter is applied; every township row for the
            // region is counted.
            var query = new ScalarQuery<Int32>(typeof(RbdAreas), QueryLanguage.Hql,
@"
                SELECT COUNT(*) FROM rbd_Townships AS t WHERE t.REGION = :reg ");
            query.SetParameter("reg", Key.RegionCode);
            return query.Execute();
        }
    }
}
