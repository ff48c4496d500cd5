/*
 * Loads the data an export needs: whole reference tables, plus the rows tied to one station whose
 * ID arrives as ppeid. Each result is read through Castle ActiveRecord or NHibernate and turned
 * into DTOs with ToDto. The methods are static and independent; the only shared state is Key,
 * which supplies the region code. Most station methods take examIds: an empty array means no exam
 * filter, and a non-empty one keeps only Ege exams whose ExamGlobalID is listed. A few methods
 * take arrays of participant, worker or school IDs and return rows for those owners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using Castle.ActiveRecord;

using RBD.Client.Extensions;
using Domain = RBD.Client.Domain;

using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Services.Export.ExportCSV
{
    /// <summary>
    /// Holds no instance state; every member is static and opens its own query, so calls can be
    /// made in any order.
    /// </summary>
    public class CSVExportDataProvider
    {
        /// <summary>
        /// Resolved from the Windsor container on every access, not cached; only RegionCode is
        /// read, by GetCurrentRegion and GetCurrentRegionAddresses.
        /// </summary>
        public static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
 
        }
        /// <summary>
        /// Treats two school DTOs as equal when their DtoID values match, so GetSchools can drop a
        /// school that arrives from more than one source.
        /// </summary>
        private class SchoolsDtoComparer : IEqualityComparer<SchoolsDto>
        {
            public bool Equals(SchoolsDto x, SchoolsDto y)
            {
                // The same instance, or two nulls, counts as equal before any DtoID is read.
                if (ReferenceEquals(x, y)) return true;

                if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                    return false;

                return x.DtoID == y.DtoID;
            }

            public int GetHashCode(SchoolsDto obj)
            {
                return obj.DtoID.GetHashCode();
            }
        }

        /// <summary>
        /// This and the following parameterless lookups return every row of one table, with no
        /// filter on region or deletion.
        /// </summary>
        public static IEnumerable<SubjectsDto> Subjects()
        {
            return DatSubjects.FindAll().ToDto();
        }
        public static IEnumerable<WavesDto> Waves()
        {
            return DatWaves.FindAll().ToDto();
        }

        public static IEnumerable<ExamsDto> Exams()
        {
            return DatExams.FindAll().ToDto();
        }
        public static IEnumerable<SWorkerPositionsDto> SWorkerPositions()
        {
            return RbdcSWorkerPositions.FindAll().ToDto();
        }
        public static IEnumerable<SWorkerRoleDto> SWorkerRoles()
        {
            return RbdcSWorkerRoles.FindAll().ToDto();
        }

        public static IEnumerable<DocumentTypesDto> DocumentTypes()
        {
            return RbdcDocumentTypes.FindAll().ToDto();
        }

        public static IEnumerable<ParticipantCategoriesDto> ParticipantCategories()
        {
            return RbdcParticipantCategories.FindAll().ToDto();
        }

        public static IEnumerable<TownTypesDto> TownTypes()
        {
            return RbdcTownTypes.FindAll().ToDto();
        }

        public static IEnumerable<SchoolPropertiesDto> SchoolProperties()
        {
            return RbdcSchoolProperties.FindAll().ToDto();
        }
        public static IEnumerable<StudyDto> Study()
        {
            return RbdcStudy.FindAll().ToDto();
        }

        public static IEnumerable<OrganizationRolesDto> OrganizatorRoles()
        {
            return RbdOrganizationRoles.FindAll().ToDto();
        }

        public static IEnumerable<CitizenshipDto> Citizenship()
        {
            return RbdcCitizenship.FindAll().ToDto();
        }
        public static IEnumerable<ExpertCategoriesDto> ExpertCategories()
        {
            return RbdcExpertCategories.FindAll().ToDto();
        }

        /// <summary>
        /// Gives a sequence of at most one item: the region row for the configured code, or an
        /// empty array when none matches.
        /// </summary>
        public static IEnumerable<CurrentRegionDto> GetCurrentRegion()
        {
            var region = RbdCurrentRegion.FindByRegionCode(Key.RegionCode);

            return region != null ? new[] { region }.ToDto() : new CurrentRegionDto[0];
        }

        /// <summary>
        /// Reads the station by ppeid and returns its Government as a one-item sequence, or an
        /// empty one when the station has no Government; GetAreas and GetPCenters do the same for
        /// Area and PCenter.
        /// </summary>
        public static IEnumerable<GovernmentsDto> GetGovernments(Guid ppeid)
        {
            var gov = ((RbdStations)RbdStations.Find(ppeid)).Government;

            return gov != null
                       ? new[] { gov}.ToDto()
                       : new GovernmentsDto[0];
        }
        public static IEnumerable<AreasDto> GetAreas(Guid ppeid)
        {
            var area = ((RbdStations)RbdStations.Find(ppeid)).Area;

            return area != null
                       ? new[] { area }.ToDto()
                       : new AreasDto[0];
        }
        public static IEnumerable<PCentersDto> GetPCenters(Guid ppeid)
        {
            var pcenter = ((RbdStations)RbdStations.Find(ppeid)).PCenter;

            return pcenter != null
                       ? new[] { pcenter }.ToDto()
                       : new PCentersDto[0];
        }

        /// <summary>
        /// Returns the station itself as a one-item sequence, or an empty sequence when Find yields
        /// null.
        /// </summary>
        public static IEnumerable<StationsDto> GetStations(Guid ppeid)
        {
            var stations = (RbdStations)RbdStations.Find(ppeid);

            return stations != null
                       ? new[] { (RbdStations)stations }.ToDto()
                       : new StationsDto[0];
        }

        /// <summary>
        /// Only auditoriums of this station whose DeleteType is None are returned.
        /// </summary>
        public static IEnumerable<AuditoriumsDto> GetAuditoriums(Guid ppeid)
        {
            return RbdAuditoriums.FindAll(
                DetachedCriteria.For<RbdAuditoriums>("this")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))).ToDto();
        }

        public static IEnumerable<PlacesDto> GetPlaces(Guid ppeid)
        {

            // CreateCriteria switches to the Auditorium subcriteria, so both the DeleteType and
            // Station.Id restrictions test the auditorium, not the place: the result is every
            // place in an undeleted auditorium of the station.
            var criteria = DetachedCriteria.For<RbdcPlaces>("P").CreateCriteria(
               "Auditorium", "AU").Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
               .GetCriteriaByAlias("AU").Add(Restrictions.Eq("Station.Id", ppeid));
            var places = RbdcPlaces.FindAll(criteria);
            return places != null ? places.ToDto() : new PlacesDto[0];
        }
        /// <summary>
        /// Returns undeleted participants that are not marked as doubles, have at least one exam
        /// assigned to a station exam of this station, pass the category rule and have an accepted
        /// or missing decision on that exam.
        /// </summary>
        public static IEnumerable<ParticipantsDto> GetParticipants(Guid ppeid, int[] examIds)
        {
            // The category rule keeps a participant whose category code is not
            // ParticipantBaseOoCurrentYear, or one that has the ПроходилВРегионеВТекущемГоду
            // property with Value "1". Both joins are left outer, so under SQL null comparison a
            // participant with no category fails the first branch and passes only through the
            // property branch.
            var critParticipant = DetachedCriteria.For<RbdParticipants>("this")
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams", "pe")
                .CreateCriteria("pe.ParticipantsExamsOnStation", "peos")
                .CreateCriteria("peos.StationExam", "se")
                .Add(Restrictions.Eq("se.Station.Id", ppeid))
                .CreateCriteria("this.Properties", "pp", JoinType.LeftOuterJoin)                
                .CreateCriteria("this.ParticipantCategory", "pc", JoinType.LeftOuterJoin)                
                .Add(Restrictions.Or
                        (
                             Restrictions.Not(
                                Restrictions.Eq("pc.CategoryCode", 
                                RbdcParticipantCategories.ParticipantBaseOoCurrentYear))
                            , 
                             Restrictions.And(
                                Restrictions.Eq("pp.ParticipantPropoperty", RBD.Common.Enums.ParticipantPropopertyType.ПроходилВРегионеВТекущемГоду),
                                Restrictions.Eq("pp.Value", "1"))));


            // A participant exam with no Decision row (d.Id is null) passes, as does one whose
            // DecisionValue is true; a false decision excludes that exam row.
            critParticipant.CreateCriteria("pe.Decision", "d", JoinType.LeftOuterJoin)
                .Add(Restrictions.Or(Restrictions.IsNull("d.Id"), Restrictions.Eq("d.DecisionValue", true)));

            // With an empty exam list, all of the site's exams count. Otherwise only ЕГЭ exams
            // whose ExamGlobalID is in the list count.
            if (examIds.Length > 0)
            {
                // The exam is reached through the participant exam alias pe, so the Ege and ID
                // tests apply to the same exam row that matched this station.
                critParticipant.CreateCriteria("pe.Exam","EX")
                    .Add(Restrictions.Eq("EX.TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("EX.ExamGlobalID", examIds));
            }

            // The joins to ParticipantsExams and Properties can return one participant several
            // times; this transformer collapses those repeats in memory so each participant
            // appears once.
            critParticipant.SetResultTransformer(new DistinctRootEntityResultTransformer());
            var participants = RbdParticipants.FindAll(critParticipant);

            return participants != null ? participants.ToDto() : new ParticipantsDto[0] ;
        }

        /// <summary>
        /// Returns school links for participants who are undeleted, not doubles, and have an exam
        /// at this station. Unlike GetParticipants, no category rule and no decision rule are
        /// applied.
        /// </summary>
        public static IEnumerable<SchoolParticipantDto> GetSchoolParticipant(Guid ppeid, int[] examIds)
        {
            // Each CreateCriteria steps one level deeper, and the variable ends up holding the
            // StationExam subcriteria, so the Station.Id test and any later CreateCriteria are
            // relative to StationExam.
            var criteria = DetachedCriteria.For<RbdSchoolParticipant>("this")
                .CreateCriteria("Participant")
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                ;

            if (examIds.Length > 0)
            {
                // Because criteria is the StationExam level, Exam here is the exam of the station
                // exam, and the unqualified TestTypeCode and ExamGlobalID resolve against alias
                // EX.
                criteria.CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }

            criteria.SetResultTransformer(new DistinctRootEntityResultTransformer());

            var exams = RbdSchoolParticipant.FindAll(criteria);

            return exams.ToDto();
        }

        /// <summary>
        /// Returns every property row whose owning participant's ID is in the given array; the ID
        /// list is not checked for emptiness here.
        /// </summary>
        public static IEnumerable<ParticipantPropertiesDto> GetParticipantProperties(Guid[] participantsIds)
        {
            var crit = DetachedCriteria.For<RbdParticipantProperties>("this").Add(Restrictions.In("Participant.Id", participantsIds));
            var props = RbdParticipantProperties.FindAll(crit);
            return props != null ? props.ToDto() : new ParticipantPropertiesDto[0];
        }


        /// <summary>
        /// Returns the participant exams placed at this station whose participant is not a double,
        /// with the same category rule and decision rule as GetParticipants; the participant's
        /// DeleteType is not tested here.
        /// </summary>
        public static IEnumerable<ParticipantsExamsDto> GetParticipantsExams(Guid ppeid, int[] examIds)
        {
            // GetCriteriaByAlias("this") returns to the root after the station branch, so the
            // participant joins hang off the participant exam rather than off the station exam.
            var critParticipantExams =
                DetachedCriteria.For<RbdParticipantsExams>("this")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam", "SE")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                .GetCriteriaByAlias("this")
                .CreateCriteria("Participant", "p")
                .Add(Restrictions.IsNull("p.ParticipantDouble.Id"))
                .CreateCriteria("p.Properties", "pp", JoinType.LeftOuterJoin)                
                .CreateCriteria("p.ParticipantCategory", "pc", JoinType.LeftOuterJoin)                
                .Add(Restrictions.Or
                        (
                             Restrictions.Not(
                                Restrictions.Eq("pc.CategoryCode", 
                                RbdcParticipantCategories.ParticipantBaseOoCurrentYear))
                            , 
                             Restrictions.And(
                                Restrictions.Eq("pp.ParticipantPropoperty", RBD.Common.Enums.ParticipantPropopertyType.ПроходилВРегионеВТекущемГоду),
                                Restrictions.Eq("pp.Value", "1"))));

            critParticipantExams.CreateCriteria("this.Decision", "d", JoinType.LeftOuterJoin)
                .Add(Restrictions.Or(Restrictions.IsNull("d.Id"), Restrictions.Eq("d.DecisionValue", true)));


            if (examIds.Length > 0)
            {
                // Reached through alias SE, so the filter tests the exam of the station exam this
                // participant exam is placed on.
                critParticipantExams.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }

            critParticipantExams.SetResultTransformer(new DistinctRootEntityResultTransformer());

            var participantsExams = RbdParticipantsExams.FindAll(critParticipantExams);
            return participantsExams != null ? participantsExams.ToDto() : new ParticipantsExamsDto[0];
        }

        /// <summary>
        /// Builds the school list from four sources, in order: schools of registered participants
        /// with exams here, schools of WorkerType 1 workers with exam assignments here, schools of
        /// WorkerType 0 workers linked to this station, and the station's own school.
        /// </summary>
        public static IEnumerable<SchoolsDto> GetSchools(Guid ppeid, int[] examIds)
        {
            // The set removes repeats only as far as the DTO's own equality allows; the final
            // Distinct with SchoolsDtoComparer is what guarantees one entry per DtoID.
            var result = new HashSet<SchoolsDto>();


            //Участники
            var crits = 
                DetachedCriteria.For<RbdSchools>("this"
                )
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .CreateCriteria("SchoolRegistration")
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .Add(Restrictions.IsNull("ParticipantDouble.Id"))
                .CreateCriteria("ParticipantsExams")
                .CreateCriteria("ParticipantsExamsOnStation")
                .CreateCriteria("StationExam")
                .Add(Restrictions.Eq("Station.Id", ppeid))
                .SetResultTransformer(new DistinctRootEntityResultTransformer());

            // The exam filter sits under StationExam, so only schools whose participants are
            // placed on a listed Ege exam at this station are kept.
            if (examIds.Length > 0)
            {
                crits.CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }


            crits.SetResultTransformer(new DistinctRootEntityResultTransformer());
            result.UnionWith(RbdSchools.FindAll(crits).ToDto());

            //Общественные наблюдатели                          
            var cr2 =
                new SimpleQuery<RbdSchools>(typeof(RbdSchools)
                    , string.Format(@"
				select distinct ssc from RbdStationWorkerOnExam  swe
				join swe.StationWorkerOnStation ss
				join swe.StationWorker sw
				join sw.School ssc
				join swe.StationExam se
				join se.Exam ex			
				where 
					ss.WorkerType = 1 
					and sw.DeleteType = 0
					and ss.Station.Id = :ppeid 
					{0}
				", examIds.Length > 0 ? " and ex.ExamGlobalID in (:examIds) and ex.TestTypeCode = :ttcode " : string.Empty));

            // The station ID and the Ege code are always set; the ID list is bound only when the
            // formatted text contains the IN clause.
            cr2.SetParameter("ppeid", ppeid);
            cr2.SetParameter("ttcode", (int) RBD.Common.Enums.TestTypeCode.Ege);

            if (examIds.Length > 0)
            {
                cr2.SetParameterList("examIds", examIds);
            }
            // Merges the DTOs of schools linked to WorkerType 1 workers whose exam assignment
            // matches the site and, if given, the chosen exams.
            result.UnionWith(cr2.Execute().ToDto());


            //Остальные
            var cr3 =
                new SimpleQuery<RbdSchools>(typeof(RbdSchools)
                    , @"
				select distinct ssc from RbdStationWorkerOnStation ss
				join ss.StationWorker sw
				join sw.School ssc
				where ss.WorkerType = 0 and sw.DeleteType = 0 and ss.Station.Id = :ppeid 
			");

            // This query ignores examIds: every undeleted WorkerType 0 worker linked to the
            // station contributes a school, whichever exams are chosen.
            cr3.SetParameter("ppeid", ppeid);

            result.UnionWith(cr3.Execute().ToDto());


            //Пункт проведения экзаменов
            var pPe = (RbdStations)RbdStations.Find(ppeid);
            // The station's own school is added when it has one, even if no participant or worker
            // comes from it.
            if (pPe.School != null)
                result.UnionWith(new[] { pPe.School }.ToDto());

            // For example, if the same school comes from the participant query and from the
            // station itself as two DTOs with DtoID 5, the comparer keeps only the first.
            return result.Count > 0? result.Distinct(new SchoolsDtoComparer()).ToArray() : new SchoolsDto[0];
        }


        /// <summary>
        /// Collects undeleted workers who have an exam assignment at this station (narrowed by
        /// examIds when given) plus every undeleted WorkerType 0 worker linked to the station,
        /// regardless of exams.
        /// </summary>
        public static IEnumerable<StationWorkersDto> GetStationWorkers(Guid ppeid, int[] examIds)
        {
            var result = new HashSet<RbdStationWorkers>();
            // No WorkerType test appears in this query, so workers of any type with a matching
            // exam assignment are included.
            SimpleQuery<RbdStationWorkers> crit =
                new SimpleQuery<RbdStationWorkers>(typeof(RbdStationWorkers)
                    , string.Format(@"
				select distinct sw from RbdStationWorkerOnExam  swe
				join swe.StationWorkerOnStation ss
				join swe.StationWorker sw
				join swe.StationExam se 						
				join se.Exam ex			
				where 
					ss.Station.Id = :ppeid 
					and sw.DeleteType = 0
					{0}
				", examIds.Length > 0 ? " and ex.ExamGlobalID in (:examIds) and ex.TestTypeCode = :ttcode " : string.Empty));

            crit.SetParameter("ppeid", ppeid);
            crit.SetParameter("ttcode", (int)RBD.Common.Enums.TestTypeCode.Ege);
            if (examIds.Length > 0)
            {
                crit.SetParameterList("examIds", examIds);
            }
            result.UnionWith(crit.Execute());



            // Appended whatever examIds holds, so WorkerType 0 staff appear even with an exam
            // filter that none of their assignments match.
            SimpleQuery<RbdStationWorkers> cr2 =
                new SimpleQuery<RbdStationWorkers>(typeof(RbdStationWorkers)
                                                   , @"
				select distinct sw from RbdStationWorkerOnStation ss
				join ss.StationWorker sw
				where ss.Station.Id = :ppeid and sw.DeleteType = 0 and ss.WorkerType = 0
			");

            cr2.SetParameter("ppeid", ppeid);

            result.UnionWith( cr2.Execute());


            var workers = result;
            // Both queries feed one HashSet of entities, so a worker found by both is stored once
            // as far as the entity's equality allows, then the set is converted to DTOs.
            return workers.Count > 0 ? workers.Distinct().ToArray().ToDto() : new StationWorkersDto[0];
        }


        /// <summary>
        /// Looks up subject rows for the given worker IDs and removes repeated DTOs by the DTO
        /// type's own equality.
        /// </summary>
        public static IEnumerable<StationWorkersSubjectsDto> GetStationWorkersSubjects(Guid[] ids)
        {
            return RbdStationWorkersSubjects.FindAllByWorkers(ids).ToDto().Distinct().ToArray();
        }

        /// <summary>
        /// The lookup already yields DTOs, so only Distinct and ToArray are applied.
        /// </summary>
        public static IEnumerable<StationWorkersAccreditationDto> GetStationWorkersAccreditations(Guid[] ids)
        {
            return RbdStationWorkersAccreditation.FindDtoAllByStationWorkers(ids).Distinct().ToArray();
        }

        /// <summary>
        /// Returns the station-exam rows of this station, provided the station's DeleteType is
        /// None.
        /// </summary>
        public static IEnumerable<StationsExamsDto> GetStationExams(Guid ppeid, int[] examIds)
        {
            var critStExams
               = DetachedCriteria.For<RbdStationsExams>("this")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None));

            if (examIds.Length > 0)
            {
                // Goes back to the root so the exam join hangs off the station exam and not off
                // the Station subcriteria.
                critStExams.GetCriteriaByAlias("this")
                    .CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }

            critStExams.SetResultTransformer(new DistinctRootEntityResultTransformer());

            var exams = RbdStationsExams.FindAll(critStExams);
            return exams != null ? exams.ToDto() : new StationsExamsDto[0];
        }


        /// <summary>
        /// Returns participant-exam placements at this undeleted station whose participant is
        /// undeleted, not a double, passes the category rule, and whose participant exam has no
        /// decision or a true one.
        /// </summary>
        public static IEnumerable<ParticipantsExamsOnStationDto> GetParticipantExamsOnStation(Guid ppeid, int[] examIds)
        {
            // The station branch is built first under alias SE, then GetCriteriaByAlias("this")
            // returns to the root to add the participant branch through ParticipantExam.
            var critParticipantExams = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .GetCriteriaByAlias("this")
                .CreateCriteria("ParticipantExam", "pe")
                .CreateCriteria("Participant", "p")
                .Add(Restrictions.Eq("p.DeleteType", RBD.Common.Enums.DeleteType.None))
                .Add(Restrictions.IsNull("p.ParticipantDouble.Id"))
                .CreateCriteria("p.Properties", "pp", JoinType.LeftOuterJoin)                
                .CreateCriteria("p.ParticipantCategory", "pc", JoinType.LeftOuterJoin)                
                .Add(Restrictions.Or
                        (
                             Restrictions.Not(
                                Restrictions.Eq("pc.CategoryCode", 
                                RbdcParticipantCategories.ParticipantBaseOoCurrentYear))
                            , 
                             Restrictions.And(
                                Restrictions.Eq("pp.ParticipantPropoperty", RBD.Common.Enums.ParticipantPropopertyType.ПроходилВРегионеВТекущемГоду),
                                Restrictions.Eq("pp.Value", "1"))));


            critParticipantExams.CreateCriteria("pe.Decision", "d", JoinType.LeftOuterJoin)
                .Add(Restrictions.Or(Restrictions.IsNull("d.Id"), Restrictions.Eq("d.DecisionValue", true)));

            if (examIds.Length > 0)
            {
                critParticipantExams.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }
            critParticipantExams.SetResultTransformer(new DistinctRootEntityResultTransformer());

            var participantsExams = RbdParticipantsExamsOnStation.FindAll(critParticipantExams);
            return participantsExams != null ? participantsExams.ToDto() : new ParticipantsExamsOnStationDto[0];
        }

        public static IEnumerable<StationWorkerOnStationDto> GetStationWorkerOnStation(Guid ppeid, int[] examIds)
        {
            // With an exam filter, only WorkerType 1 links that have an assignment to a chosen
            // ЕГЭ exam are kept, plus every active WorkerType 0 link. Without a filter, every
            // link at the site is returned.
            if (examIds.Length > 0)
            {
                // The two query results are merged into one set so a link found by both queries is
                // kept once.
                var result = new HashSet<RbdStationWorkerOnStation>();


                //Общественные наблюдатели                          
                SimpleQuery<RbdStationWorkerOnStation> cr2 =
                    new SimpleQuery<RbdStationWorkerOnStation>(typeof(RbdStationWorkerOnStation)
                                                               , @"
						select distinct ss from RbdStationWorkerOnExam  swe
						join swe.StationWorkerOnStation ss
						join swe.StationExam se 						
						join se.Exam ex						
						where 
							ss.WorkerType = 1 and 
							ss.Station.Id = :ppeid and 
							ex.ExamGlobalID in (:examIds) and
                            ex.TestTypeCode = :ttcode ");
                // ppeid, ttcode and examIds are all bound here because this text always contains
                // the exam clause.
                cr2.SetParameter("ppeid", ppeid);
                cr2.SetParameter("ttcode", (int)RBD.Common.Enums.TestTypeCode.Ege);
                cr2.SetParameterList("examIds", examIds);

                result.UnionWith(cr2.Execute());
                //Остальные
                SimpleQuery<RbdStationWorkerOnStation> cr3 =
                   new SimpleQuery<RbdStationWorkerOnStation>(typeof(RbdStationWorkerOnStation)
                                                              , @"select distinct ss from RbdStationWorkerOnStation ss
						join ss.StationWorker sw
						where ss.Station.Id = :ppeid and sw.DeleteType = 0 and ss.WorkerType = 0");
                // This query ignores examIds and keeps every WorkerType 0 link whose worker is
                // undeleted.
                cr3.SetParameter("ppeid", ppeid);
                result.UnionWith(cr3.Execute());
                var worers = result;
                return worers.Count > 0 ? worers.Distinct().ToArray().ToDto() : new StationWorkerOnStationDto[0];
            }

            else
            {
                // Without an exam filter, no WorkerType or DeleteType test is applied; every link
                // of the station is returned.
                var critStationWorker
                    = DetachedCriteria.For<RbdStationWorkerOnStation>("this")
                    .Add(Restrictions.Eq("Station.Id", ppeid));


                critStationWorker.SetResultTransformer(new DistinctRootEntityResultTransformer());
                var workers = RbdStationWorkerOnStation.FindAll(critStationWorker);
                return workers != null ? workers.ToDto() : new StationWorkerOnStationDto[0];
            }
        }
        /// <summary>
        /// Counts staff by position for each chosen Ege exam at the station, returning plain result
        /// objects rather than DTOs.
        /// </summary>
        public static List<WorkerPositionsOnExam> GetWorkerPositionsOnExams(Guid ppeid, int[] examIds)
        {
            // An empty exam list gives an empty result here, unlike the other methods, where an
            // empty list means no exam filter.
            if (examIds.Length < 1) return new List<WorkerPositionsOnExam>();
            // One row per site exam among the chosen ЕГЭ exams, with ten columns each counting
            // the staff assigned to that site exam whose position code equals the literal
            // substituted into the text. Column aliases must match WorkerPositionsOnExam property
            // names, because AliasToBean maps columns to properties by name.
            string sql = string.Format(@"
                SELECT DISTINCT
	                se.StationId,
	                se.ExamGlobalId,
	                ex.ExamDate,
                    ex.SubjectCode,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {0}) AS StationManager,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {1}) AS OrganizerInAuditorium,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {2}) AS OrganizerOutAuditorium,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {3}) AS Assistant,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {4}) AS AuthorizedGek,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {5}) AS PublicObserver,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {6}) AS TechnicalSpecialist,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {7}) AS Laborant,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {8}) AS Interlocutor,
	                (SELECT COUNT(*) FROM rbd_StationWorkerOnExam s JOIN rbdc_SWorkerPositions p ON s.SWorkerPositionID = p.SWorkerPositionID 
	                 WHERE s.StationsExamsID = se.StationsExamsID and p.SWorkerPositionCode = {9}) AS ChemicalExpert
                FROM rbd_StationsExams se
	                JOIN dat_Exams ex ON se.ExamGlobalID = ex.ExamGlobalID                    
                WHERE se.StationID = :ppeid AND ex.ExamGlobalID in (:examIds) and ex.TestTypeCode = :ttcode"
            , 1
            , 2
            , 3
            , 4
            , 5
            , 6
            , 7
            , 9
            , 10
            , 11
            );

            // Plain SQL against table and column names, not HQL; the ten position codes are
            // inserted as literals in order into placeholders {0} to {9}, so the ninth argument,
            // 10, lands in {8} and feeds the Interlocutor column.
            var crit
             = new SimpleQuery<WorkerPositionsOnExam>(typeof(RbdStationWorkerOnExam), QueryLanguage.Sql, sql);
            // StationId, ExamGlobalId, ExamDate and SubjectCode are selected without aliases, so
            // their column names must also match properties of WorkerPositionsOnExam.
            crit.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(WorkerPositionsOnExam)));
            crit.SetParameter("ppeid", ppeid);
            crit.SetParameter("ttcode", (int)RBD.Common.Enums.TestTypeCode.Ege);
            crit.SetParameterList("examIds", examIds);
            // Returns a list with one object per distinct result row, or an empty list when the
            // station has none of the chosen exams.
            return crit.Execute().ToList();
        }

        /// <summary>
        /// Returns exam assignments of undeleted workers at this undeleted station, narrowed by
        /// examIds when given, with room details cleared on assignments that carry an auditorium
        /// surrogate key.
        /// </summary>
        public static IEnumerable<StationWorkerOnExamDto> GetStationWorkerOnExam(Guid ppeid, int[] examIds)
        {

            // GetCriteriaByAlias("this") returns to the root between the worker branch and the
            // station branch so both join from the assignment.
            var critStWorker
                = DetachedCriteria.For<RbdStationWorkerOnExam>("this")
                .CreateCriteria("StationWorker", "SW")
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None))
                .GetCriteriaByAlias("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None));


            if (examIds.Length > 0)
            {
                critStWorker.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }
            critStWorker.SetResultTransformer(new DistinctRootEntityResultTransformer());

            var workers = RbdStationWorkerOnExam.FindAll(critStWorker);

            // Here a null query result yields null, not an empty array as in the other methods.
            if (workers == null) return null;

            var workersDto = workers.ToDto();
            // The loop sets AuditoriumCode and AuditoriumSurrogateKey to null on each DTO whose
            // surrogate key is set; DTOs without a key keep their AuditoriumCode.
            foreach (var e in workersDto.Where(c => c.AuditoriumSurrogateKey != null))
            {
                e.AuditoriumCode = null;
                e.AuditoriumSurrogateKey = null;
            }
            return workersDto;
        }

        public static IEnumerable<StationExamAuditoryDto> GetAuditoriumExams(Guid ppeid, int[] examIds)
        {

            // Room–exam links for this active station, narrowed by the same ЕГЭ-exam filter as
            // the other methods.
            var critStationExamAud
                = DetachedCriteria.For<RbdStationExamAuditory>("this")
                .CreateCriteria("StationExam", "SE")
                .CreateCriteria("Station")
                .Add(Restrictions.Eq("Id", ppeid))
                .Add(Restrictions.Eq("DeleteType", RBD.Common.Enums.DeleteType.None));


            if (examIds.Length > 0)
            {
                critStationExamAud.GetCriteriaByAlias("SE")
                    .CreateCriteria("Exam", "EX")
                    .Add(Restrictions.Eq("TestTypeCode", (int)RBD.Common.Enums.TestTypeCode.Ege))
                    .Add(Restrictions.In("ExamGlobalID", examIds));
            }

            // The joins to station and exam can repeat a row, so the transformer keeps each
            // room–exam link once.
            critStationExamAud.SetResultTransformer(new DistinctRootEntityResultTransformer());
            var AuditoriumExams = RbdStationExamAuditory.FindAll(critStationExamAud);
            return AuditoriumExams != null ? AuditoriumExams.ToDto() : new StationExamAuditoryDto[0];
        }


        /// <summary>
        /// Returns the address rows for the configured region code, or an empty array when the
        /// lookup gives null.
        /// </summary>
        public static IEnumerable<CurrentRegionAddressDto> GetCurrentRegionAddresses()
        {
            var adrs = RbdCurrentRegionAddress.FindByRegionCode(Key.RegionCode);
            return adrs != null ? adrs.ToDto() : new CurrentRegionAddressDto[0];
        }

        /// <summary>
        /// Returns the addresses of schools whose IDs are in the given array, for example the IDs
        /// of schools returned by GetSchools.
        /// </summary>
        public static IEnumerable<SchoolAddressDto> GetSchoolAddresses(Guid[] schoolIds)
        {
            var cr =
                DetachedCriteria.For<RbdSchoolAddress>("this")
                .CreateCriteria("School")
                .Add(Restrictions.In("Id", schoolIds));
            return RbdSchoolAddress.FindAll(cr).ToDto();
        }

    }
}
