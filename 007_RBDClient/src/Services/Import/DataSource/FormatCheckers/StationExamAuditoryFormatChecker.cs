/*
 * Validates imported assignments of exams to station auditoriums by marking offending rows as
 * broken with a reason; rows are not removed. Check first takes only live rows that are ready to
 * process. For non-oral exams, it sums reserved places per auditorium and exam date and compares
 * the sum with the room's actual capacity. Depending on the sender, it then checks subject and
 * exam-form pairs for one test type, or clears the preparation flag on non-oral rows. Last, it
 * repeats the per-date sums for oral exams, counting exam-room and preparation-room places
 * separately.
 */
namespace RBD.Client.Services.Import.DataSource.FormatCheckers
{
    using System.Collections.Generic;
    using System.Linq;
    
    using RBD.Client.Domain.Extensions;
    using RBD.Client.Domain.Helpers;
    using RBD.Client.Domain.Queryes;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
    using RBD.Common.Enums;
    using TORNETOR.Client.Dto;

    public class StationExamAuditoryFormatChecker : FormatCheckerBase
    {
        public override void Check()
        {
            // Deleted, permanently deleted and not-ready rows are left out here, so they neither
            // count toward capacity nor get marked by any check below.
            List<ImportEntity<StationExamAuditoryDto>> availableImportEntities = DataSourceManager.DataSource.StationExamAuditory.Where(c => !c.IsDeleted && !c.IsDeletedPermanently && c.ReadyToProcess).ToList();
            if (!availableImportEntities.Any())
                return;

            // Проверка вместимости аудиторий
            HashSet<int> standartExamsIds = new HashSet<int>();
            HashSet<int> verbalExamIds = new HashSet<int>();
            HashSet<int> examsOnDatesIds = new HashSet<int>();

           
            // A row counts as non-oral when its exam's subject code is not in VoiceSubjectCodes;
            // the set holds the row's Exam id, which is matched below against ExamGlobalID.
            standartExamsIds.UnionWith(availableImportEntities.Where(x => !DatSubjectsExtensions.VoiceSubjectCodes.Contains(x.Item.StationExamDto.ExamDto.SubjectCode)).Select(c => c.Item.Exam));
        
            HashSet<string> examDates = new HashSet<string>();
            examDates.UnionWith(DataSourceManager.DataSource.Exams.Where(c => standartExamsIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamDate));

            foreach (string edate in examDates)
            {
                examsOnDatesIds.Clear();
                // The set is cleared for each date, so places are summed only across exams held on
                // the same day: rows of 20 and 15 places in a 30-place room are broken only if
                // both exams share a date.
                examsOnDatesIds.UnionWith(DataSourceManager.DataSource.Exams.Where(c => c.Item.ExamDate.Equals(edate)).Select(c => c.Item.ExamGlobalID).Intersect(standartExamsIds));
                // Перебираем аудитории
                foreach (AuditoriumsDto auditorium in availableImportEntities.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).Select(c => c.Item.AuditoriumDto).Distinct())
                {
                    List<ImportEntity<StationExamAuditoryDto>> wasted =
                        availableImportEntities
                            .Where(c => examsOnDatesIds.Contains(c.Item.Exam) && c.Item.AuditoriumId == auditorium.DtoID)
                            .ToList();

                    // Количество зарезервированных мест
                    int reservedPlaces = wasted.Sum(c => c.Item.PlacesCount);

                    int auditoriumVolume = auditorium.PlacesCountFact;
                    if (reservedPlaces > auditoriumVolume)
                    {
                        foreach (ImportEntity<StationExamAuditoryDto> item in wasted)
                        {
                            // Every row that adds to the overflow is marked, not just the one that
                            // tipped the sum: 20 + 15 = 35 reserved against PlacesCountFact 30
                            // breaks both rows.
                            item.IsBroken = true;
                            item.AddInfo("Зарезервировано мест больше вместимости аудитории");
                        }
                    }
                }
            }

            // Проверка формы экзамена и предмета экзамена при загрузке ГВЭ
            if (WizardSettings.Sender == ImportSenderType.SoftRIS)
            {
                // Only rows whose exam test type equals Gve are checked, and each row's
                // ExamFormatCode must be among the formats allowed for its subject code.
                foreach (var item in availableImportEntities.Where(x => x.Item.ExamDto.TestTypeCode ==  (int)TestTypeCode.Gve))
                {
                    ExamFormatCode[] gveFormats = ExamFormatCodeHelper.GetGveFormatsBySubjectCode((int)item.Item.ExamDto.SubjectCode);

                    if(!gveFormats.Contains(item.Item.ExamFormatCode))
                    {
                        item.IsBroken = true;
                        item.AddInfo("Несоответствие связки предмет/форма экзамена");
                    }
                }
            }

            // Для экзаменов без устной части сбрасываем признак аудитории подготовки
            if (WizardSettings.Sender == ImportSenderType.PPP)
                availableImportEntities.Where(x => standartExamsIds.Contains(x.Item.Exam)).ToList().ForEach(x => x.Item.IsPreparation = false);

            // Проверка вместимости аудиторий подготовки
            verbalExamIds.UnionWith(availableImportEntities.Where(x => DatSubjectsExtensions.VoiceSubjectCodes.Contains(x.Item.StationExamDto.ExamDto.SubjectCode)).Select(c => c.Item.Exam));
            // examDates is not cleared, so dates from the first pass remain; on a date with no
            // oral exams the intersection below is empty and no auditorium is visited.
            examDates.UnionWith(DataSourceManager.DataSource.Exams.Where(c => verbalExamIds.Contains(c.Item.ExamGlobalID)).Select(c => c.Item.ExamDate));

            foreach (string edate in examDates)
            {
                examsOnDatesIds.Clear();
                // Intersect keeps only oral exams, so non-oral rows do not count toward the
                // exam and preparation room limits.
                examsOnDatesIds.UnionWith(DataSourceManager.DataSource.Exams.Where(c => c.Item.ExamDate.Equals(edate)).Select(c => c.Item.ExamGlobalID).Intersect(verbalExamIds));
                // Перебираем аудитории
                foreach (AuditoriumsDto auditorium in availableImportEntities.Where(c => examsOnDatesIds.Contains(c.Item.Exam)).Select(c => c.Item.AuditoriumDto).Distinct())
                {
                    List<ImportEntity<StationExamAuditoryDto>> wastedAudArr =
                                        availableImportEntities
                                            .Where(c => examsOnDatesIds.Contains(c.Item.Exam) && c.Item.AuditoriumId == auditorium.DtoID)
                                            .ToList();

                    // Places of rows not flagged as preparation make up the exam-room load, which
                    // is compared with the volume the policy returns for the room's capacity
                    // rather than with the capacity itself.
                    int wastedAud = wastedAudArr.Where(x => !x.Item.IsPreparation).Sum(c => c.Item.PlacesCount);

                    int auditoriumVolume = auditorium.PlacesCountFact;
                    if (wastedAud > PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(auditoriumVolume))
                    {
                        // An overflow in either part marks every oral row of that room and date,
                        // so one row can receive both messages.
                        foreach (ImportEntity<StationExamAuditoryDto> item in wastedAudArr)
                        {
                            item.IsBroken = true;
                            item.AddInfo("Зарезервировано мест в аудиторию проведения больше вместимости аудитории проведения");
                        }
                    }

                    // Preparation rows are limited by the full PlacesCountFact; the earlier PPP
                    // reset touched only non-oral rows, so oral rows keep their imported flag.
                    int wastedPrep = wastedAudArr.Where(x => x.Item.IsPreparation).Sum(c => c.Item.PlacesCount);

                    if(wastedPrep > auditoriumVolume)
                    {
                        foreach (ImportEntity<StationExamAuditoryDto> item in wastedAudArr)
                        {
                            item.IsBroken = true;
                            item.AddInfo("Зарезервировано мест в аудиторию подготовки больше вместимости аудитории");
                        }
                    }
                }
            }
        }

        public override string Name
        {
            get
            {
                // The count covers the whole StationExamAuditory collection, including the deleted
                // and not-ready rows that Check skips.
                return string.Format("Назн. аудиторий на экз.  (Кол-во: {0})", DataSourceManager.DataSource.StationExamAuditory.Count);
            }
        }
    }
}
