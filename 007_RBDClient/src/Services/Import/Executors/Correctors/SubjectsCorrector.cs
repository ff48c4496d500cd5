/*
 * Adds the missing subject links in imported data, so that an auditorium, participant, profiling
 * participant, station worker or expert holding one subject of a specialization group also gets
 * that group's other subjects. CorrectSubjects builds the code groups once and passes them to
 * every Correct* pass. Each pass groups the existing links by owner and asks GetMissedCodes, or
 * GetMissedExpertSubjects for experts, which group codes are absent. It then appends new entities
 * through the matching Create* method. InterceptSubjects picks the codes that auditorium and
 * station worker links drop and never receive. Every pass changes the ImportDataSource collections
 * in place and reads the region and sender through static properties resolved from containers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Extensions;
using RBD.Client.Helpers;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    public static class SubjectsCorrector
    {
        /// <summary>
        /// The code groups are built first because every later pass depends on them. Station exam
        /// auditorium flags are corrected only when the sender is ExamStations.
        /// </summary>
        public static void CorrectSubjects(this ImportDataSource data)
        {
            // Both branches below replace this empty list.
            List<int[]> quite = new List<int[]>();
            if (WizardSettings.Sender != ImportSenderType.Federal)
            {
                // Non-federal senders group the reference subject list by SpecializationName. Each
                // specialization becomes one array of its subject codes; for example, two subjects
                // sharing a specialization give one two-element array.
                quite = DatSubjects.FindAll().GroupBy((DatSubjects c) => c.SpecializationName).Select((IGrouping<string, DatSubjects> c) => c.Select((DatSubjects x) => x.SubjectCode).ToArray()).ToList();
            }
            else
            {
                // Federal senders build the groups only from subjects present in this import,
                // keyed by the specialization name that SubjectHelper derives from each subject
                // name.
                quite = data.Subjects.GroupBy((ImportEntity<SubjectsDto> c) => SubjectHelper.GetSpecializationName(c.Item.SubjectName)).Select((IGrouping<string, ImportEntity<SubjectsDto>> c) => c.Select((ImportEntity<SubjectsDto> x) => x.Item.SubjectCode).ToArray()).ToList();
            }

            // Each pass reads and appends only to its own collection of data, so the order among
            // these calls does not change their results.
            data.CorrectAuditoriumsSubjects(quite);
            data.CorrectParticipantsSubjects(quite);
            data.CorrectParticipantsProfilingSubjects(quite);
            data.CorrectStationWorkersSubjects(quite);
            data.CorrectExpertsSubjects(quite);
            if (WizardSettings.Sender == ImportSenderType.ExamStations)
            {
                data.CorrectStationExamAuditorriums();
            }
        }

        /// <summary>
        /// Clears IsPreparation on station exam auditoriums that have no database counterpart
        /// (DbItem is null) when their exam is not a voice exam. Rows already in the database and
        /// voice exams keep the flag as imported.
        /// </summary>
        private static void CorrectStationExamAuditorriums(this ImportDataSource data)
        {
            foreach (ImportEntity<StationExamAuditoryDto> item in data.StationExamAuditory)
            {
                if (item.DbItem == null && item.Item.IsPreparation && !DatExams.IsVoiceExam(item.Item.Exam))
                {
                    item.Item.IsPreparation = false;
                }
            }
        }

        /// <summary>
        /// Returns true for codes that are removed from auditorium and station worker links and
        /// never generated for them: every code above 50 except 71 and 72, any voice subject code,
        /// and 22. The checks run in order, so 71 and 72 give false even if listed as voice codes.
        /// For example, 60 gives true, 71 gives false, 22 gives true, and 5 gives false unless it
        /// is a voice code.
        /// </summary>
        private static bool InterceptSubjects(int subjectCode)
        {
            if (subjectCode == 71 || subjectCode == 72)
            {
                return false;
            }
            if (subjectCode > 50)
            {
                return true;
            }
            if (DatSubjectsExtensions.VoiceSubjectCodes.Contains(subjectCode))
            {
                return true;
            }
            if (subjectCode == 22)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removal runs first, so intercepted codes neither stay nor count toward group membership
        /// when gaps are computed.
        /// </summary>
        private static void CorrectAuditoriumsSubjects(this ImportDataSource data, IEnumerable<int[]> codeGroups)
        {
            data.AuditoriumsSubjects.RemoveAll((ImportEntity<AuditoriumsSubjectsDto> x) => InterceptSubjects(x.Item.SubjectCode));

            // Groups the remaining links by AuditoriumSurrogateKey; the Length filter drops
            // auditoriums that miss nothing.
            List<KeyCodes<AuditoriumSurrogateKey, int[]>> missedSubjects = data.AuditoriumsSubjects.GroupBy((ImportEntity<AuditoriumsSubjectsDto> c) => c.Item.AuditoriumSurrogateKey).Select((IGrouping<AuditoriumSurrogateKey, ImportEntity<AuditoriumsSubjectsDto>> c) => new KeyCodes<AuditoriumSurrogateKey, int[]>(c.Key, c.Select((ImportEntity<AuditoriumsSubjectsDto> x) => x.Item.SubjectCode).ToArray().GetMissedCodes(codeGroups))).Where((KeyCodes<AuditoriumSurrogateKey, int[]> c) => c.Codes.Length > 0)
                .ToList();

            missedSubjects.ForEach(delegate (KeyCodes<AuditoriumSurrogateKey, int[]> c)
            {
                // A group can mix intercepted and ordinary codes, so the missing codes are
                // filtered again before anything is created.
                data.CreateAuditoriumSubjects(c.Key, c.Codes.Where((int code) => !InterceptSubjects(code)));
            });
        }

        /// <summary>
        /// Adds one new link per code for the auditorium given by key. The region comes from the
        /// resolved IKeyCode, not from the key.
        /// </summary>
        private static void CreateAuditoriumSubjects(this ImportDataSource data, AuditoriumSurrogateKey key, IEnumerable<int> codes)
        {
            foreach (int code in codes)
            {
                AuditoriumsSubjectsDto subject = new AuditoriumsSubjectsDto
                {
                    DtoID = Guid.NewGuid(),
                    AuditoriumCode = key.AuditoriumCode,
                    Station = key.Station,
                    Region = Key.RegionCode,
                    SubjectCode = code
                };
                ImportEntity<AuditoriumsSubjectsDto> entity = subject.ToImportEntity();
                // Generated entities are marked new, carry an automatic-creation note, and get an
                // ImportSource with Guid.Empty and the ExcelFile type. The participant, profiling,
                // station worker and expert creators repeat this same tagging.
                entity.IsNew = true;
                entity.AddInfo("Создано автоматически");
                entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                data.AuditoriumsSubjects.Add(entity);
            }
        }

        /// <summary>
        /// Unlike auditoriums and station workers, participant links skip InterceptSubjects, so
        /// every missing group code is added.
        /// </summary>
        private static void CorrectParticipantsSubjects(this ImportDataSource data, IEnumerable<int[]> codeGroups)
        {
            List<KeyCodes<Guid, int[]>> missedSubjects = data.ParticipantsSubjects.GroupBy((ImportEntity<ParticipantsSubjectDto> c) => c.Item.Participant).Select((IGrouping<Guid, ImportEntity<ParticipantsSubjectDto>> c) => new KeyCodes<Guid, int[]>(c.Key, c.Select((ImportEntity<ParticipantsSubjectDto> x) => x.Item.SubjectCode).ToArray().GetMissedCodes(codeGroups))).Where((KeyCodes<Guid, int[]> c) => c.Codes.Length > 0)
                .ToList();

            missedSubjects.ForEach(delegate (KeyCodes<Guid, int[]> c)
            {
                data.CreateParticipantsSubjects(c.Key, c.Codes);
            });
        }

        private static void CreateParticipantsSubjects(this ImportDataSource data, Guid id, IEnumerable<int> codes)
        {
            foreach (int code in codes)
            {
                ParticipantsSubjectDto subject = new ParticipantsSubjectDto
                {
                    DtoID = Guid.NewGuid(),
                    Participant = id,
                    Region = Key.RegionCode,
                    SubjectCode = code
                };
                ImportEntity<ParticipantsSubjectDto> entity = subject.ToImportEntity();
                entity.IsNew = true;
                entity.AddInfo("Создано автоматически");
                entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                data.ParticipantsSubjects.Add(entity);
            }
        }

        /// <summary>
        /// Same flow as participants, applied to profiling subject links keyed by Participant; no
        /// codes are intercepted.
        /// </summary>
        private static void CorrectParticipantsProfilingSubjects(this ImportDataSource data, IEnumerable<int[]> codeGroups)
        {
            List<KeyCodes<Guid, int[]>> missedSubjects = data.ParticipantsProfilingSubjects.GroupBy((ImportEntity<ParticipantsProfilingSubjectDto> c) => c.Item.Participant).Select((IGrouping<Guid, ImportEntity<ParticipantsProfilingSubjectDto>> c) => new KeyCodes<Guid, int[]>(c.Key, c.Select((ImportEntity<ParticipantsProfilingSubjectDto> x) => x.Item.SubjectCode).ToArray().GetMissedCodes(codeGroups))).Where((KeyCodes<Guid, int[]> c) => c.Codes.Length > 0)
                .ToList();

            missedSubjects.ForEach(delegate (KeyCodes<Guid, int[]> c)
            {
                data.CreateParticipantsProfilingSubjects(c.Key, c.Codes);
            });
        }

        private static void CreateParticipantsProfilingSubjects(this ImportDataSource data, Guid id, IEnumerable<int> codes)
        {
            foreach (int code in codes)
            {
                ParticipantsProfilingSubjectDto subject = new ParticipantsProfilingSubjectDto
                {
                    DtoID = Guid.NewGuid(),
                    Participant = id,
                    Region = Key.RegionCode,
                    SubjectCode = code
                };
                ImportEntity<ParticipantsProfilingSubjectDto> entity = subject.ToImportEntity();
                entity.IsNew = true;
                entity.AddInfo("Создано автоматически");
                entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                data.ParticipantsProfilingSubjects.Add(entity);
            }
        }

        /// <summary>
        /// Same flow as auditoriums, but keyed by the StationWorker id. Intercepted codes are
        /// removed first and filtered out again before creation.
        /// </summary>
        private static void CorrectStationWorkersSubjects(this ImportDataSource data, IEnumerable<int[]> codeGroups)
        {
            data.StationWorkersSubjects.RemoveAll((ImportEntity<StationWorkersSubjectsDto> x) => InterceptSubjects(x.Item.SubjectCode));

            List<KeyCodes<Guid, int[]>> missedSubjects = data.StationWorkersSubjects.GroupBy((ImportEntity<StationWorkersSubjectsDto> c) => c.Item.StationWorker).Select((IGrouping<Guid, ImportEntity<StationWorkersSubjectsDto>> c) => new KeyCodes<Guid, int[]>(c.Key, c.Select((ImportEntity<StationWorkersSubjectsDto> x) => x.Item.SubjectCode).ToArray().GetMissedCodes(codeGroups))).Where((KeyCodes<Guid, int[]> c) => c.Codes.Length > 0)
                .ToList();

            missedSubjects.ForEach(delegate (KeyCodes<Guid, int[]> c)
            {
                data.CreateStationWorkersSubjects(c.Key, c.Codes.Where((int code) => !InterceptSubjects(code)));
            });
        }

        private static void CreateStationWorkersSubjects(this ImportDataSource data, Guid id, IEnumerable<int> codes)
        {
            foreach (int code in codes)
            {
                StationWorkersSubjectsDto subject = new StationWorkersSubjectsDto
                {
                    DtoID = Guid.NewGuid(),
                    StationWorker = id,
                    Region = Key.RegionCode,
                    SubjectCode = code
                };
                ImportEntity<StationWorkersSubjectsDto> entity = subject.ToImportEntity();
                entity.IsNew = true;
                entity.AddInfo("Создано автоматически");
                entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                data.StationWorkersSubjects.Add(entity);
            }
        }

        /// <summary>
        /// Expert links also carry a category, check form and third-verify value, so the gaps are
        /// filled with copies of those values instead of bare codes. No codes are intercepted for
        /// experts.
        /// </summary>
        private static void CorrectExpertsSubjects(this ImportDataSource data, IEnumerable<int[]> codeGroups)
        {
            // The default category must be set before grouping, because both the copies below and
            // the generated links take ExpertCategoryId from existing entries.
            data.ExpertsSubjects.Where((ImportEntity<ExpertsSubjectsDto> x) => !x.Item.ExpertCategoryId.HasValue).Do(delegate (ImportEntity<ExpertsSubjectsDto> x)
            {
                x.Item.ExpertCategoryId = RbdcExpertCategories.FistCategory;
            });

            // Builds separate DTO copies per expert holding the expert, category, subject,
            // third-verify and check form values. GetMissedExpertSubjects works on these copies,
            // not on the import entities.
            List<KeyCodes<Guid, List<ExpertsSubjectsDto>>> expertsSubjects = data.ExpertsSubjects.GroupBy((ImportEntity<ExpertsSubjectsDto> c) => c.Item.Expert).Select((IGrouping<Guid, ImportEntity<ExpertsSubjectsDto>> c) => new KeyCodes<Guid, List<ExpertsSubjectsDto>>(c.Key, c.Select((ImportEntity<ExpertsSubjectsDto> x) => new ExpertsSubjectsDto
            {
                Expert = c.Key,
                ExpertCategoryId = x.Item.ExpertCategoryId,
                ExpertCategoryCode = x.Item.ExpertCategoryCode,
                SubjectCode = x.Item.SubjectCode,
                ThirdVerifyAcc = x.Item.ThirdVerifyAcc,
                CheckForm = x.Item.CheckForm
            }).ToList<ExpertsSubjectsDto>())).ToList();

            List<KeyCodes<Guid, ExpertsSubjectsDto[]>> missedSubjects = (from x in expertsSubjects
                                                                         select new KeyCodes<Guid, ExpertsSubjectsDto[]>(x.Key, GetMissedExpertSubjects(x.Codes.ToArray(), codeGroups)) into c
                                                                         where c.Codes.Length > 0
                                                                         select c).ToList();

            missedSubjects.ForEach(delegate (KeyCodes<Guid, ExpertsSubjectsDto[]> c)
            {
                data.CreateExpertsSubjects(c.Codes);
            });
        }

        /// <summary>
        /// For each code group that the expert's links touch, creates DTOs for the group's absent
        /// codes. Expert, category and ThirdVerifyAcc are copied from the first existing link in
        /// that group. Each group's results are appended in turn, without merging them across
        /// groups.
        /// </summary>
        private static ExpertsSubjectsDto[] GetMissedExpertSubjects(this ExpertsSubjectsDto[] existentCodeEntities, IEnumerable<int[]> codeGroups)
        {
            List<ExpertsSubjectsDto> entities = new List<ExpertsSubjectsDto>();
            foreach (int[] group in codeGroups)
            {
                // Collects the expert's links whose subject belongs to this group; the group is
                // skipped when there are none.
                ExpertsSubjectsDto[] entitiesGroup = existentCodeEntities.Where((ExpertsSubjectsDto x) => group.Contains(x.SubjectCode)).ToArray();
                ExpertsSubjectsDto firstEntity = entitiesGroup.FirstOrDefault();
                if (firstEntity != null)
                {
                    // A generated link gets the Voice check form only when some existing link in
                    // the same group has VoiceCheckForm and the new code is a voice subject code.
                    // Otherwise it gets Regular. For example, with a voice link on code a in group
                    // [a,b] and b a voice code, b is created as Voice.
                    bool haveVoiceCheck = entitiesGroup.Any((ExpertsSubjectsDto x) => x.VoiceCheckForm);
                    // Except also collapses repeated codes within the group, so each absent code
                    // yields one DTO.
                    IEnumerable<int> missedSubjectCodes = group.Except(entitiesGroup.Select((ExpertsSubjectsDto x) => x.SubjectCode));
                    IEnumerable<ExpertsSubjectsDto> missedItem = from code in missedSubjectCodes
                                                                 select new ExpertsSubjectsDto
                                                                 {
                                                                     DtoID = Guid.NewGuid(),
                                                                     Expert = firstEntity.Expert,
                                                                     Region = Key.RegionCode,
                                                                     SubjectCode = code,
                                                                     ExpertCategoryId = firstEntity.ExpertCategoryId,
                                                                     ExpertCategoryCode = firstEntity.ExpertCategoryCode,
                                                                     ThirdVerifyAcc = firstEntity.ThirdVerifyAcc,
                                                                     CheckForm = (int)((haveVoiceCheck && DatSubjectsExtensions.VoiceSubjectCodes.Contains(code)) ? CheckForm.Voice : CheckForm.Regular)
                                                                 };
                    // AddRange enumerates the query right away, so each generated DTO gets its new
                    // Guid and resolved region at this point.
                    entities.AddRange(missedItem);
                }
            }
            return entities.ToArray();
        }

        /// <summary>
        /// Wraps DTOs that are already built and adds them to ExpertsSubjects with the same
        /// automatic-creation tagging as the other creators.
        /// </summary>
        private static void CreateExpertsSubjects(this ImportDataSource data, IEnumerable<ExpertsSubjectsDto> expertCodesDto)
        {
            foreach (ExpertsSubjectsDto dto in expertCodesDto)
            {
                ImportEntity<ExpertsSubjectsDto> entity = dto.ToImportEntity();
                entity.IsNew = true;
                entity.AddInfo("Создано автоматически");
                entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                data.ExpertsSubjects.Add(entity);
            }
        }

        /// <summary>
        /// Returns the codes absent from existentCodes in every group that shares at least one code
        /// with it; the HashSet merges codes reached through several groups. For example, existing
        /// [1,2] with groups [1,3], [2,4] and [5,6] gives {3,4}, and [5,6] is skipped because it
        /// has no overlap. Empty existing codes give an empty array.
        /// </summary>
        private static int[] GetMissedCodes(this int[] existentCodes, IEnumerable<int[]> codeGroups)
        {
            HashSet<int> substituteCodes = new HashSet<int>();
            foreach (int[] group in codeGroups)
            {
                if (existentCodes.Intersect(group).Any())
                {
                    substituteCodes.UnionWith(group.Except(existentCodes));
                }
            }
            return substituteCodes.ToArray();
        }

        /// <summary>
        /// Resolved from the container on every access; every creator reads RegionCode from it for
        /// each generated link.
        /// </summary>
        public static IKeyCode Key => WinsdorContainer.GetContainer.Resolve<IKeyCode>();

        /// <summary>
        /// Resolved from the wizard manager on every access; CorrectSubjects reads Sender from it
        /// twice.
        /// </summary>
        public static WizardSettingsManager WizardSettings => WizardManagers.GetManager.Resolve<WizardSettingsManager>();
    }
}
