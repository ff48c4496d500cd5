/*
 * Propagates an exclude or include decision on one planning-tree entity (school, participant,
 * station, auditorium, station worker, expert) to related entities. Each RefreshPlanningTree
 * overload first stores the decision in IsExcluded. Then, based on the entity's IsNew, IsDeleted,
 * IsDeletedByParent and type-specific flags, it calls ExcludeLeafs on the entity or on related
 * rows looked up in the wizard's data source, and ProcessParentsForced to push flags upward.
 * Exclusion paths pass a plain ExclusionType flag, while most inclusion paths pass its bitwise
 * complement. Candidate rows are filtered by ReadyToExclude throughout.
 */
using System;
using System.Data;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.Helpers
{
    /// <summary>
    /// Stateless extension methods; the only shared state is the two predicate fields and the data
    /// source reached through DataSourceManager.
    /// </summary>
    public static class ObjectsTreeRefreshers    
    {
        /// <summary>
        /// Looked up through the wizard manager on every get, so a WizardDataSourceManager must be
        /// registered before any refresh reaches the participant, station, auditorium or worker
        /// loops that read it.
        /// </summary>
        private static WizardDataSourceManager DataSourceManager
        {
            get
            {
                return RBD.Client.Services.Import.ImportWizard.Base.WizardManagers.GetManager.Resolve<WizardDataSourceManager>();
            }
        }

        /// <summary>
        /// True only for a parent with IsExcluded=false, ReadyToExclude=true and IsDeleted=true;
        /// any other combination, e.g. an already excluded deleted parent, gives false and stops
        /// the upward push there.
        /// </summary>
        static Func<IImportEntity, bool> _NotExcludedExcludedReadyToExcludeDeleted = (c) => !c.IsExcluded && c.ReadyToExclude && c.IsDeleted;

        /// <summary>
        /// Same test as the inline x =&gt; x.ReadyToExclude lambdas; used by the worker and expert
        /// include paths.
        /// </summary>
        static Func<IImportEntity, bool> _ReadyToExclude = c => c.ReadyToExclude;

        /// <summary>
        /// Forces the exclusion up to the parents that pass parentPredicate, with no message.
        /// </summary>
        private static void ProcessParentsForced(this IImportEntity item, ExclusionType exclusion, Func<IImportEntity, bool> parentPredicate)
        {
            // Delegates to the four-argument overload with a null message and true as its third
            // argument.
            item.ProcessParentsForced(exclusion, null, true, parentPredicate);
        }

        /// <summary>
        /// The four if blocks are independent, not an else-chain, so several can run for one call:
        /// a school that is deleted by parent, deleted and being excluded runs both the first block
        /// and the deleted-and-excluded block.
        /// </summary>
        public static void RefreshPlanningTree(this ImportSchoolEntity item, bool exclude)
        {
            //Школы

            item.IsExcluded = exclude;

            // Any entity excluded under a deleted parent pushes the participants exclusion up to
            // deleted parents that are not yet excluded.
            if (item.IsDeletedByParent && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            if (item.IsNew && exclude)
            {
                item.ExcludeLeafs(ExclusionType.ExclusionOfAccompany, "Исключено по ОО", false, true, (x) => x.ReadyToExclude);
            }

            // Re-including a non-deleted school: a new one first passes the complemented
            // participants flag up to parents that are new and still excluded. Then leaves are
            // released with a complemented mask over accompany, participant and expert, skipping
            // must-be-loaded leaves.
            if (!item.IsDeleted && !exclude)   
            {
                if (item.IsNew)
                    item.ProcessParentsForced(~ExclusionType.ExclusionOfParticipants, null, false, (c) => c.ReadyToExclude && c.IsNew && c.IsExcluded);

                item.ExcludeLeafs(~(ExclusionType.ExclusionOfAccompany | ExclusionType.ExclusionOfParticipant | ExclusionType.ExclusionOfExpert), "Исключено по ОО", false, false, (c) => c.ReadyToExclude && !c.IsMustBeLoad);
            }

            // Excluding a deleted school runs two leaf passes. The first covers ordinary ready
            // leaves with a mask that, unlike the include path above, also names
            // ExclusionOfStations. The second covers only IsMustBeLoad leaves, with the
            // complemented MustBeLoaded flag and the must-be-loaded message.
            if (item.IsDeleted && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);

                item.ExcludeLeafs(~(ExclusionType.ExclusionOfAccompany | ExclusionType.ExclusionOfParticipant | ExclusionType.ExclusionOfExpert | ExclusionType.ExclusionOfStations), "Исключено по ОО", false, false, (x) => x.ReadyToExclude);
                item.ExcludeLeafs(~ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленной ОО", false, false,
                    (c) => c.IsMustBeLoad && c.ReadyToExclude);
            }

            // Mirrors the block above for re-inclusion: the same first pass, then the plain
            // MustBeLoaded flag with the fourth argument true, applied to every ready leaf.
            if (item.IsDeleted && !exclude)
            {
                item.ExcludeLeafs(~(ExclusionType.ExclusionOfAccompany | ExclusionType.ExclusionOfParticipant | ExclusionType.ExclusionOfExpert | ExclusionType.ExclusionOfStations), "Исключено по ОО", false, false, (x) => x.ReadyToExclude);
                item.ExcludeLeafs(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленной ОО", false, true, 
                    (x) => x.ReadyToExclude);
            }
        }

        /// <summary>
        /// After the IsDeletedByParent block, the remaining cases form one if/else-if chain, so
        /// only the first matching case runs.
        /// </summary>
        public static void RefreshPlanningTree(this ImportParticipantEntity item, bool exclude)
        {
            //Участники

            item.IsExcluded = exclude;

            if (item.IsDeletedByParent && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            // Plain re-inclusion applies only without deleted exams and without critical planning
            // changes; an include with either flag falls through to the exam loops.
            if (!exclude && !item.ParticipantWithDeletedExams && !item.CryticalPlanningChanges)            
            {
                if (item.IsNew)
                    item.ProcessParentsForced(~ExclusionType.ExclusionOfParticipants, null, false, (c) => c.ReadyToExclude && c.IsNew && c.IsExcluded);

                item.ExcludeLeafs(~ExclusionType.ExclusionOfParticipant, "Исключено по участнику", false, false, (c) => c.ReadyToExclude && !c.IsMustBeLoad);
            }
            else
                if(item.IsNew && exclude)
                {
                    // Any new participant being excluded stops here, even with deleted exams or
                    // critical changes, so the exam loops below never run for a new participant on
                    // exclude.
                    item.ExcludeLeafs(ExclusionType.ExclusionOfParticipant, "Исключено по участнику", false, true, (x) => x.ReadyToExclude);
                }             
            else
                    if(item.ParticipantWithDeletedExams || item.CryticalPlanningChanges)
                    {
                        // Deleted exam rows of this participant, matched by c.Item.Participant
                        // against DtoId. Reached for an existing participant being excluded with
                        // either flag set, or for any participant being included with either flag
                        // set.
                        foreach (var i in DataSourceManager.DataSource.ParticipantsExams.Where(c => c.ReadyToExclude && c.IsDeleted && c.Item.Participant == item.DtoId))
                        {
                            if(exclude)
                            {
                                // On exclude, must-be-loaded leaves under the deleted exam are
                                // reset first with the complemented mask, then every ready leaf
                                // gets the participants exclusion with the fourth argument true.
                                i.ExcludeLeafs(~(ExclusionType.MustBeLoaded | ExclusionType.ExclusionOfParticipant), "Обязательно к импорту из-за удаленного экзамена участника", true, false,
                                    (c) => c.IsMustBeLoad && c.ReadyToExclude);
                                i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по участнику", true, true, (c) => c.ReadyToExclude);
                            }
                            else
                            {
                                // Include reverses the pairing: the participant exclusion is
                                // cleared first, then ready leaves are marked MustBeLoaded.
                                i.ExcludeLeafs(~ExclusionType.ExclusionOfParticipant, "Исключено по участнику", true, false, (c) => c.ReadyToExclude);
                                i.ExcludeLeafs(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленного экзамена участника", true, true,
                                    (c) => c.ReadyToExclude);
                            }
                        }

                        // Non-deleted exam rows of the same participant. On exclude, a new row
                        // gets ExclusionOfParticipant and an existing one ExclusionOfParticipants.
                        // Must-be-loaded leaves are skipped either way, and deleted leaves are
                        // skipped except for new rows.
                        foreach (var i in DataSourceManager.DataSource.ParticipantsExams.Where(c => c.ReadyToExclude && !c.IsDeleted && c.Item.Participant == item.DtoId))
                        {
                            if (exclude)
                            {
                                if (i.IsNew)
                                {
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfParticipant, "Исключено по участнику", true, true,
                                       (c) => !c.IsMustBeLoad && c.ReadyToExclude);
                                }
                                else
                                {
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по участнику", true, true,
                                        (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                                }
                            }
                            else
                            {
                                i.ExcludeLeafs(~ExclusionType.ExclusionOfParticipant, "Исключено по участнику", true, false,
                                      (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                            }
                        }
                    }
                
        }

        /// <summary>
        /// After the IsDeletedByParent block, one if/else-if chain picks a single case. The first
        /// four cases cover new-and-excluded, non-deleted-and-included, deleted-and-excluded and
        /// deleted-and-included. So the auditorium and critical-change branches are reached only
        /// for an existing, non-deleted station being excluded.
        /// </summary>
        public static void RefreshPlanningTree(this ImportStationEntity item, bool exclude)
        {
            //ППЭ

            item.IsExcluded = exclude;

            if (item.IsDeletedByParent && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            if (item.IsNew && exclude)
            {
                // A new station being excluded passes the plain stations flag to every ready leaf,
                // with the fourth argument true.
                item.ExcludeLeafs(ExclusionType.ExclusionOfStations, "Исключено по ППЭ", false, true, (x) => x.ReadyToExclude);
            }
            else
            if (!item.IsDeleted && !exclude)
            {
                // Same upward clearing as for schools: only parents that are new and still
                // excluded are affected.
                if (item.IsNew)
                    item.ProcessParentsForced(~ExclusionType.ExclusionOfParticipants, null, false, (c) => c.ReadyToExclude && c.IsNew && c.IsExcluded);

                // Leaves flagged IsMustBeLoad are left as they are on re-inclusion.
                item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", false, false, (c) => c.ReadyToExclude && !c.IsMustBeLoad);
            }
            else
                if (item.IsDeleted && exclude)
                {
                    // Deleted parents that are not yet excluded receive the participants exclusion
                    // before the leaf passes run.
                    item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);

                    item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", false, false, (x) => x.ReadyToExclude);
                    // Second pass touches only must-be-loaded leaves, using the deleted-station
                    // message.
                    item.ExcludeLeafs(~ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленного ППЭ", false, false, (x) => x.IsMustBeLoad && x.ReadyToExclude);
                }
            else
                if (item.IsDeleted && !exclude)
                {
                    item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", false, false, (x) => x.ReadyToExclude);
                    // Re-inclusion marks every ready leaf MustBeLoaded with the fourth argument
                    // true, the reverse of the complemented pass used on exclude.
                    item.ExcludeLeafs(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленного ППЭ", false, true, (x) => x.ReadyToExclude);
                }
            else
                    if (item.PPEWithDeletedAuditoriums)
                    {
                        // Deleted auditoriums whose c.Item.Station equals this station's DtoId.
                        foreach (var i in DataSourceManager.DataSource.Auditoriums.Where(c => c.IsDeleted && c.ReadyToExclude && c.Item.Station == item.DtoId))
                        {
                            if (exclude)
                            {
                                // Must-be-loaded leaves are reset first with a mask that also
                                // names stations and worker; the participants exclusion then goes
                                // to all ready leaves.
                                i.ExcludeLeafs(~(ExclusionType.MustBeLoaded | ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Обязательно к импорту из-за удаленной аудитории", true, false,
                                    (c) => c.IsMustBeLoad && c.ReadyToExclude);
                                i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по ППЭ", true, true, (c) => c.ReadyToExclude);
                            }
                            else
                            {
                                i.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", true, false, (c) => c.ReadyToExclude);
                                i.ExcludeLeafs(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленной аудитории", true, true,
                                    (c) => c.ReadyToExclude);
                            }
                        }
                    }
            else
                        if (item.CryticalPlanningChanges)
                        {
                            // Checked only when PPEWithDeletedAuditoriums is false, so a station
                            // with both flags set handles just its deleted auditoriums. Rows are
                            // non-deleted station exams with c.Item.Station equal to DtoId.
                            foreach (var i in DataSourceManager.DataSource.StationsExams.Where(c =>c.ReadyToExclude && !c.IsDeleted && c.Item.Station == item.DtoId))
                            {
                                if (exclude)
                                {
                                    // A new exam row takes the stations flag; an existing one
                                    // takes the participants flag and also skips deleted leaves.
                                    if(i.IsNew)
                                    {
                                        i.ExcludeLeafs(ExclusionType.ExclusionOfStations, "Исключено по ППЭ", true, true,
                                            (c) => !c.IsMustBeLoad && c.ReadyToExclude);
                                    }
                                    else
                                        i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по ППЭ", true, true,
                                             (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                                }
                                else
                                {
                                    i.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", true, false,
                                         (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                                }
                            }
                        }
        }

        /// <summary>
        /// Follows the station overload's chain, but rows are matched by AuditoriumSurrogateKey
        /// instead of DtoId, and the deleted cases have no must-be-loaded pass.
        /// </summary>
        public static void RefreshPlanningTree(this ImportEntity<TORNETOR.Client.Dto.AuditoriumsDto> item, bool exclude)
        {
            //аудитории ППЭ
            item.IsExcluded = exclude;

            // Deleted parents that are not yet excluded receive the participants exclusion when
            // this auditorium is excluded under a deleted parent.
            if (item.IsDeletedByParent && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            if (item.IsNew && exclude)
            {
                // A new auditorium being excluded passes the stations flag to every ready leaf.
                item.ExcludeLeafs(ExclusionType.ExclusionOfStations, "Исключено по аудитории", false, true, (x) => x.ReadyToExclude);
            }
            else
            if (!item.IsDeleted && !exclude)
            {
                // A new auditorium being re-included clears the participants flag upward only on
                // parents that are new and still excluded.
                if (item.IsNew)
                    item.ProcessParentsForced(~ExclusionType.ExclusionOfParticipants, null, false, (c) => c.ReadyToExclude && c.IsNew && c.IsExcluded);

                item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по аудитории", false, false, (c) => c.ReadyToExclude && !c.IsMustBeLoad);
            }
            else
                if (item.IsDeleted && exclude)
                {
                    item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);

                    // Only one leaf pass here; leaves flagged IsMustBeLoad are included in it,
                    // since the predicate checks ReadyToExclude alone.
                    item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ аудитории", false, false, (x) => x.ReadyToExclude);
                }
            else
                if (item.IsDeleted && !exclude)
                {
                    // Deleted-and-included uses the same complemented mask as the exclude case
                    // above.
                    item.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по ППЭ", false, false, (x) => x.ReadyToExclude);
                }
            else
                    if (item.CryticalPlanningChanges)
                    {
                        // StationExamAuditory rows are matched by the item's
                        // AuditoriumSurrogateKey. They are reached only for an existing,
                        // non-deleted auditorium being excluded with critical planning changes.
                        foreach (var i in DataSourceManager.DataSource.StationExamAuditory.Where(c => c.ReadyToExclude && !c.IsDeleted && c.Item.AuditoriumSurrogateKey == item.Item.AuditoriumSurrogateKey))
                        {
                            if (exclude)
                            {
                                if (i.IsNew)
                                {
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfStations, "Исключено по аудитории", true, true,
                                        (c) => !c.IsMustBeLoad && c.ReadyToExclude);
                                }
                                else
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по аудитории", true, true,
                                         (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                            }
                            else
                            {
                                i.ExcludeLeafs(~(ExclusionType.ExclusionOfStations | ExclusionType.ExclusionOfWorker), "Исключено по аудитории", true, false,
                                     (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                            }
                        }

                    }
            
        }

        /// <summary>
        /// Again one if/else-if chain after the IsDeletedByParent block.
        /// </summary>
        public static void RefreshPlanningTree(this ImportStationWorkerEntity item, bool exclude)
        {
            //Работники

            item.IsExcluded = exclude;

            if (item.IsDeletedByParent && exclude)
            {
                // Deleted parents that are not yet excluded receive the participants exclusion
                // when this worker is excluded under a deleted parent.
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            // Plain re-inclusion requires neither critical changes nor DeletedPlannedInPPE, and
            // uses the shared _ReadyToExclude predicate.
            if (!exclude && !item.CryticalPlanningChanges && !item.DeletedPlannedInPPE)
            {
                item.ExcludeLeafs(~ExclusionType.ExclusionOfWorker, "Исключено по работнику", false, false, _ReadyToExclude);
            }
            else
                if (item.IsNew && exclude)
            {
                // A new worker being excluded passes the plain worker flag to every ready leaf.
                item.ExcludeLeafs(ExclusionType.ExclusionOfWorker, "Исключено по работнику", false, true, (x) => x.ReadyToExclude);
            }
            else
                    if(!item.IsNew && (item.CryticalPlanningChanges || item.DeletedPlannedInPPE))
                    {
                        // Reached for an existing worker with either flag, on exclude or include;
                        // rows are matched by c.Item.StationWorker against DtoId. A new worker
                        // being included with a flag matches no branch, so only IsExcluded
                        // changes.
                        foreach (var i in DataSourceManager.DataSource.StationWorkerOnStation.Where(c => c.ReadyToExclude && c.IsDeleted && c.Item.StationWorker == item.DtoId))
                        {
                            if (exclude)
                            {
                                // Must-be-loaded leaves under the deleted assignment are reset
                                // with the complemented mask before the participants exclusion is
                                // applied.
                                i.ExcludeLeafs(~(ExclusionType.MustBeLoaded | ExclusionType.ExclusionOfWorker), "Обязательно к импорту из-за удаленного работника", true, false,
                                    (c) => c.IsMustBeLoad && c.ReadyToExclude);
                                // This call passes no predicate argument, unlike the other
                                // ExcludeLeafs calls in this file.
                                i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по работнику", true, true);
                            }
                            else
                            {
                                // Include clears the worker exclusion first, then marks ready
                                // leaves MustBeLoaded.
                                i.ExcludeLeafs(~ExclusionType.ExclusionOfWorker, "Исключено по работнику", true, false, (c) => c.ReadyToExclude);
                                i.ExcludeLeafs(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за удаленного работника", true, true,
                                        (c) => c.ReadyToExclude);
                            }
                        }

                        // Non-deleted assignments of the same worker: a new one takes the worker
                        // flag, an existing one the participants flag. Must-be-loaded leaves are
                        // skipped either way.
                        foreach (var i in DataSourceManager.DataSource.StationWorkerOnStation.Where(c => c.ReadyToExclude && !c.IsDeleted && c.Item.StationWorker == item.DtoId))
                        {
                            if (exclude)
                            {
                                if (i.IsNew)
                                {
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfWorker, "Исключено по работнику", true, true,
                                       (c) => !c.IsMustBeLoad && c.ReadyToExclude);
                                }
                                else
                                {
                                    i.ExcludeLeafs(ExclusionType.ExclusionOfParticipants, "Исключено по работнику", true, true,
                                        (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                                }
                            }
                            else
                            {
                                i.ExcludeLeafs(~ExclusionType.ExclusionOfWorker, "Исключено по работнику", true, false,
                                      (c) => !c.IsMustBeLoad && !c.IsDeleted && c.ReadyToExclude);
                            }
                        }
                    }            

        }

        /// <summary>
        /// Include always releases ready leaves from ExclusionOfExpert. On exclude only a new
        /// expert touches its leaves, so an existing expert being excluded changes only IsExcluded
        /// and, when deleted by parent, its parents.
        /// </summary>
        public static void RefreshPlanningTree(this ImportExpertEntity item, bool exclude)
        {
            //Эксперты

            item.IsExcluded = exclude;

            if (item.IsDeletedByParent && exclude)
            {
                item.ProcessParentsForced(ExclusionType.ExclusionOfParticipants, parentPredicate: _NotExcludedExcludedReadyToExcludeDeleted);
            }

            if (!exclude)
            {
                item.ExcludeLeafs(~ExclusionType.ExclusionOfExpert, "Исключено по эксперту", false, false, _ReadyToExclude);
            }
            else
                if(item.IsNew && exclude)
                {
                    item.ExcludeLeafs(ExclusionType.ExclusionOfExpert, "Исключено по эксперту", false, true, (x) => x.ReadyToExclude);
                }            
            
            
        }
    }
}
