/*
 * Catalogues station reports as enum members whose behaviour lives entirely in attributes: a
 * Description with the printed title, a ReportInfo holding the report code, an optional
 * ShowConfiguration mask, an allowed ExaminationType mask and flags such as WithoutSeating, Count,
 * CommonByExamDate and ByAuditoriumCount, plus either a ReportName or a GiaReportName. Attributes
 * on enum members are reachable only through reflection, so these values matter only where that
 * metadata is read. Several members share a Code or a ReportName and differ only in their masks,
 * so neither string alone identifies a member.
 */
using System.ComponentModel;

namespace RBD.Client.Common.Entity.Reporting.StationsReport {
    /// <summary>
    /// Members have no explicit values, so each is numbered by position from 0 (Ppe1 is 0, Ppe11 is
    /// 1); inserting or reordering members shifts the number of every later one.
    /// </summary>
    public enum StationReportCode {

        /// <summary>
        /// EgeAll is EgeWritten | EgeVerbal = 4 | 8 = 12, so both EGE forms are allowed and no GVE
        /// or Selvotor type is; Ppe1mix reuses this Code "ppe1".
        /// </summary>
        [Description("ППЭ-01 Акт готовности ППЭ")]
        [ReportInfo(Code="ppe1", WithoutSeating = true, Count = 2, AllowedExaminationType = ExaminationType.EgeAll)]
        [ReportName("ST01-ppe1")]
        Ppe1,

        /// <summary>
        /// Other is 0, so this mask sets no exam-type bits; Ppe12 and Ppe23 carry the same mask.
        /// </summary>
        [Description("ППЭ-01-01 Протокол технической готовности аудитории")]
        [ReportInfo(Code="ppe11", AllowedExaminationType = ExaminationType.Other)]
        [ReportName("ST01-ppe11")]
        Ppe11,

        /// <summary>
        /// Sets only Code, leaving every other ReportInfo property at the attribute default, as
        /// Ppe52Ikt, Ppe131Ikt, Ikt51 and Ikt53 also do.
        /// </summary>
        [Description("ППЭ-01-01-И Акт готовности ППЭ к экзамену по информатике и ИКТ")]
        [ReportInfo(Code="ppe11ikt")]
        [ReportName("ST01-ppe1_ikt")]
        Ppe11Ikt,

        /// <summary>
        /// GveAll is Gve9 | Gve11 = 1 | 2 = 3; unlike Ppe1, Count is left at its default.
        /// </summary>
        [Description("ППЭ-01-ГВЭ Акт готовности ППЭ")]
        [ReportInfo(Code="ppe1_gve", WithoutSeating = true, AllowedExaminationType = ExaminationType.GveAll)]
        [ReportName("ST01-ppe1_gve")]
        Ppe1Gve,

        /// <summary>
        /// Uses the same Code "ppe1" and description as Ppe1, but is told apart by ReportName and
        /// by allowing only SelvotorMix.
        /// </summary>
        [Description("ППЭ-01 Акт готовности ППЭ")]
        [ReportInfo(Code="ppe1", 
            WithoutSeating = true, 
            SConfiguration = ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, 
            AllowedExaminationType = ExaminationType.SelvotorMix)]
        [ReportName("ST01-ppe1-selvotor")]
        Ppe1mix,

        /// <summary>
        /// ExaminationType.Verbal covers EgeVerbal, SelvotorVerbal and SelvotorMix.
        /// </summary>
        [Description("ППЭ-01-01-У Протокол технической готовности ППЭ к экзамену в устной форме")]
        [ReportInfo(Code="ppe11y", 
            SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData,
            AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe11y")]
        Ppe11y,

        /// <summary>
        /// Like Ppe11, allows only Other, which is 0 and sets no bits.
        /// </summary>
        [Description("ППЭ-01-02 Протокол технической готовности штаба ППЭ")]
        [ReportInfo(Code="ppe12", AllowedExaminationType = ExaminationType.Other)]
        [ReportName("ST01-ppe12")]
        Ppe12,

        /// <summary>
        /// All is All9 | All11 = 241 | 14 = 255, every defined exam-type bit; CommonByExamDate is
        /// set here and on Ppe3, Ppe10, Ppe18Mash, Ppe20, Ppe21 and Ppe22.
        /// </summary>
        [Description("ППЭ-02 Апелляция о нарушении порядка")]
        [ReportInfo(Code="ppe2", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe2")]
        Ppe2,

        /// <summary>
        /// Same ReportInfo settings as Ppe2 apart from Code.
        /// </summary>
        [Description("ППЭ-03 Протокол служебного расследования")]
        [ReportInfo(Code= "ppe3", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe3")]
        Ppe3,

        /// <summary>
        /// EgeAll (12) with Count 3; Ppe51Gve repeats this layout for GVE.
        /// </summary>
        [Description("ППЭ-05-01 Список участников ГИА в аудитории ППЭ")]
        [ReportInfo(Code="ppe51", Count = 3, AllowedExaminationType = ExaminationType.EgeAll)]
        [ReportName("ST01-ppe51")]
        Ppe51,
 
        /// <summary>
        /// Differs from Ppe51 only in Code, names and the GveAll (3) mask.
        /// </summary>
        [Description("ППЭ-05-01-ГВЭ Список участников ГВЭ в аудитории ППЭ")]
        [ReportInfo(Code="ppe51_gve", Count = 3, AllowedExaminationType = ExaminationType.GveAll)]
        [ReportName("ST01-ppe51_gve")]
        Ppe51Gve,

        /// <summary>
        /// Written includes SelvotorMix, which is why Mix is in the show configuration here.
        /// </summary>
        [Description("ППЭ-05-02 Протокол проведения ЕГЭ в аудитории")]
        [ReportInfo(Code="ppe52", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix, AllowedExaminationType = ExaminationType.Written)]
        [ReportName("ST01-ppe52")]
        Ppe52,

        /// <summary>
        /// Only Code is set, as on the other Ikt-suffixed members.
        /// </summary>
        [Description("ППЭ-05-02-И Протокол проведения ГИА-9 в аудитории")]
        [ReportInfo(Code="ppe52ikt")]
        [ReportName("ST01-ppe52_ikt")]
        Ppe52Ikt,

        /// <summary>
        /// Show mask Standart | Mix = 1 | 32 = 33; unlike Ppe52, the exam mask is GveAll rather
        /// than Written.
        /// </summary>
        [Description("ППЭ-05-02-ГВЭ Протокол проведения ГВЭ в аудитории")]
        [ReportInfo(Code="ppe52_gve", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix, AllowedExaminationType = ExaminationType.GveAll)]
        [ReportName("ST01-ppe52_gve")]
        Ppe52Gve,

        /// <summary>
        /// ReportName repeats Ppe52's ST01-ppe52, so this member is told apart by Code ppe52y, the
        /// show mask Verbal | Mix | UseVoiceData = 2 | 32 | 64 = 98 and the Verbal exam mask 8 | 32
        /// | 128 = 168.
        /// </summary>
        [Description("ППЭ-05-02-У Протокол проведения ЕГЭ в аудитории подготовки")]
        [ReportInfo(Code="ppe52y", SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe52")]
        Ppe52y,

        /// <summary>
        /// Same show and exam masks as Ppe52y, but with its own ReportName.
        /// </summary>
        [Description("ППЭ-05-03-У Протокол проведения ЕГЭ в аудитории проведения")]
        [ReportInfo(Code="ppe53y", SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe53y")]
        Ppe53y,
        
        /// <summary>
        /// Allows only EgeVerbal (8), so SelvotorVerbal and SelvotorMix exams, which
        /// ExaminationType.Verbal would include, are excluded.
        /// </summary>
        [Description("ППЭ-05-04-У Ведомость перемещения участников ЕГЭ")]
        [ReportInfo(Code="ppe54y", SConfiguration = ShowConfiguration.Verbal, AllowedExaminationType = ExaminationType.EgeVerbal)]
        [ReportName("ST01-ppe54y")]
        Ppe54y,

        /// <summary>
        /// All11 = Gve11 | EgeWritten | EgeVerbal = 2 | 4 | 8 = 14 with Count 3; Ppe61y reuses Code
        /// and ReportName ppe61 for SelvotorVerbal.
        /// </summary>
        [Description("ППЭ-06-01 Список участников ГИА")]
        [ReportInfo(Code = "ppe61", SConfiguration = ShowConfiguration.Standart, Count = 3, AllowedExaminationType = ExaminationType.All11)]
        [ReportName("ST01-ppe61")]
        Ppe61,

        /// <summary>
        /// Shares Code and ReportName "ppe61" with Ppe61 but only allows SelvotorVerbal.
        /// </summary>
        [Description("ППЭ-06-01-У Список участников ГИА")]
        [ReportInfo(Code="ppe61", SConfiguration = ShowConfiguration.Verbal, AllowedExaminationType = ExaminationType.SelvotorVerbal)]
        [ReportName("ST01-ppe61")]
        Ppe61y,

        /// <summary>
        /// Sets every ShowConfiguration bit (1 | 2 | 32 | 64 = 99) and every exam bit (All, 255);
        /// Ppe16 and Ppe19 use the same pair.
        /// </summary>
        [Description("ППЭ-06-02 Список участников ГИА в ППЭ по алфавиту")]
        [ReportInfo(Code="ppe62", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.All)]
        [ReportName("ST01-ppe62")]
        Ppe62,

        /// <summary>
        /// The explicit list equals GveAll plus Written minus SelvotorMix, so mixed exams are left
        /// out.
        /// </summary>
        [Description("ППЭ-07 Работники ППЭ")]
        [ReportInfo(Code="ppe72", WithoutSeating = true, SConfiguration = ShowConfiguration.Standart, AllowedExaminationType = ExaminationType.Gve9 | ExaminationType.Gve11 | ExaminationType.EgeWritten | ExaminationType.Oge | ExaminationType.SelvotorWrittten)]
        [ReportName("ST01-ppe72")]
        Ppe72,

        /// <summary>
        /// Shares ReportName ST01-ppe72 with Ppe72; of the two, only this entry allows SelvotorMix,
        /// through Verbal (168).
        /// </summary>
        [Description("ППЭ-07-У Список Работников ППЭ")]
        [ReportInfo(Code="ppe72y", WithoutSeating = true , SConfiguration = ShowConfiguration.Verbal, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe72")]
        Ppe72y,

        /// <summary>
        /// Same All mask and CommonByExamDate flag as Ppe2, Ppe3 and Ppe20 to Ppe22.
        /// </summary>
        [Description("ППЭ-10 Отчет члена ГЭК о проведении ЕГЭ В ППЭ")]
        [ReportInfo(Code="ppe10", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe10")]
        Ppe10,

        /// <summary>
        /// AllForms is Standart | Verbal | Mix = 35 and omits UseVoiceData (64); ByAuditoriumCount
        /// is set here and on Ppe123, Ppe1204Mash and Ppe16.
        /// </summary>
        [Description("ППЭ-12-02 Ведомость коррекции персональных данных")]
        [ReportInfo(Code="ppe122", SConfiguration = ShowConfiguration.AllForms, AllowedExaminationType = ExaminationType.All, ByAuditoriumCount = true)]
        [ReportName("ST01-ppe122")]
        Ppe122,

        /// <summary>
        /// Mask 1 | 4 | 16 | 64 | 128 = 213: Gve9 is allowed but Gve11 is not, and EgeVerbal and
        /// SelvotorVerbal are left out.
        /// </summary>
        [Description("ППЭ-12-03 Ведомость использования дополнительных бланков ответов № 2")]
        [ReportInfo(Code="ppe123", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix, AllowedExaminationType = ExaminationType.Gve9 | ExaminationType.EgeWritten | ExaminationType.Oge | ExaminationType.SelvotorWrittten | ExaminationType.SelvotorMix, ByAuditoriumCount = true)]
        [ReportName("ST01-ppe123")]
        Ppe123,

        /// <summary>
        /// Uses GiaReportName instead of ReportName, like Ppe132Mash, Ppe133Mash and Ppe18Mash;
        /// show mask is 33 while the exam mask is All.
        /// </summary>
        [Description("ППЭ-12-04-МАШ Ведомость учета времени отсутствия участников ГИА в аудитории")]
        [ReportInfo(Code="ppe1204_mash", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix, AllowedExaminationType = ExaminationType.All, ByAuditoriumCount = true)]
        [GiaReportName()]		
        Ppe1204Mash,

        /// <summary>
        /// The allowed types are Written without SelvotorMix.
        /// </summary>
        [Description("ППЭ-13-01 Протокол проведения ЕГЭ в ППЭ")]
        [ReportInfo(Code="ppe131", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.EgeWritten | ExaminationType.Oge | ExaminationType.SelvotorWrittten)]
        [ReportName("ST01-ppe131")]
        Ppe131,

        /// <summary>
        /// Only Code is set; compare Ppe131Gve, which adds the GveAll mask.
        /// </summary>
        [Description("ППЭ-13-01-И Протокол проведения ГИА-9 в ППЭ")]
        [ReportInfo(Code="ppe131ikt")]
        [ReportName("ST01-ppe131_ikt")]
        Ppe131Ikt,

        /// <summary>
        /// GveAll (3) with no SConfiguration, like Ppe1Gve and Ppe142Gve.
        /// </summary>
        [Description("ППЭ-13-01-ГВЭ Протокол проведения ГВЭ в ППЭ")]
        [ReportInfo(Code="ppe131_gve", AllowedExaminationType = ExaminationType.GveAll)]
        [ReportName("ST01-ppe131_gve")]
        Ppe131Gve,

        /// <summary>
        /// Reuses Ppe131's ReportName ST01-ppe131; Ppe131 allows Written without SelvotorMix, while
        /// this entry allows Verbal (168), which includes it.
        /// </summary>
        [Description("ППЭ-13-01-У Протокол проведения ЕГЭ в ППЭ")]
        [ReportInfo(Code="ppe131y", SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe131")]
        Ppe131y,

        /// <summary>
        /// Written is 4 | 16 | 64 | 128 = 212 and includes SelvotorMix, hence Mix in the show mask
        /// 1 | 32 = 33.
        /// </summary>
        [Description("ППЭ-13-02-МАШ Сводная ведомость учета участников")]
        [ReportInfo(Code="ppe132_mash", WithoutSeating = true, SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix, AllowedExaminationType = ExaminationType.Written)]
        [GiaReportName()]
        Ppe132Mash,

        /// <summary>
        /// Written and Verbal both contain SelvotorMix (128), so a mixed exam is allowed by both
        /// this entry and Ppe132Mash.
        /// </summary>
        [Description("ППЭ-13-03МАШ-У Сводная ведомость учета участников и ЭМ")]
        [ReportInfo(Code="ppe133_mash", WithoutSeating = true, SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [GiaReportName()]
        Ppe133Mash,

        /// <summary>
        /// Allows only EgeWritten (4) with Count 2; Ppe141y shares ReportName ST01-ppe141 and
        /// allows Verbal instead.
        /// </summary>
        [Description("ППЭ-14-01 Акт приемки-передачи материалов")]
        [ReportInfo(Code="ppe141", WithoutSeating = true, SConfiguration = ShowConfiguration.Standart, Count = 2, AllowedExaminationType = ExaminationType.EgeWritten)]
        [ReportName("ST01-ppe141")]
        Ppe141,

        /// <summary>
        /// GveAll (3) with WithoutSeating and the same Count 2 as Ppe141.
        /// </summary>
        [Description("ППЭ-14-01-ГВЭ Акт приемки-передачи материалов")]
        [ReportInfo(Code="ppe141_gve", WithoutSeating = true, AllowedExaminationType = ExaminationType.GveAll, Count = 2)]
        [ReportName("ST01-ppe141_gve")]
        Ppe141Gve,

        /// <summary>
        /// Show mask 98 and Verbal (168); told apart from Ppe141 by Code ppe141y and these masks,
        /// not by ReportName.
        /// </summary>
        [Description("ППЭ-14-01-У Акт приемки-передачи материалов")]
        [ReportInfo(Code="ppe141y", WithoutSeating = true, SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe141")]
        Ppe141y,

        /// <summary>
        /// Show mask 1 | 32 | 64 = 97 and exam mask Written (212); Ppe142y shares this ReportName
        /// and allows Verbal.
        /// </summary>
        [Description("ППЭ-14-02 Ведомость учета экзаменационных материалов")]
        [ReportInfo(Code="ppe142", WithoutSeating = true, SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Written)]
        [ReportName("ST01-ppe142")]
        Ppe142,

        /// <summary>
        /// GveAll (3) with WithoutSeating and no SConfiguration.
        /// </summary>
        [Description("ППЭ-14-02-ГВЭ Ведомость выдачи и возврата материалов")]
        [ReportInfo(Code="ppe142_gve", WithoutSeating = true, AllowedExaminationType = ExaminationType.GveAll)]
        [ReportName("ST01-ppe142_gve")]
        Ppe142Gve,

        /// <summary>
        /// Same 98 and 168 masks as Ppe141y; SelvotorMix sits in both Written and Verbal, so Ppe142
        /// and this entry both allow it.
        /// </summary>
        [Description("ППЭ-14-02-У Ведомость выдачи и возврата материалов")]
        [ReportInfo(Code="ppe142y", WithoutSeating = true, SConfiguration = ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.Verbal)]
        [ReportName("ST01-ppe142")]
        Ppe142y,

        /// <summary>
        /// The only member setting both WithoutSeating and ByAuditoriumCount, combined with the
        /// full 99 and 255 masks.
        /// </summary>
        [Description("ППЭ-16 Расшифровка кодов ОО")]
        [ReportInfo(Code="ppe16", WithoutSeating = true, SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.All, ByAuditoriumCount = true)]
        [ReportName("ST01-ppe16")]
        Ppe16,

        /// <summary>
        /// Explicit mask 4 | 8 | 16 | 32 | 64 | 128 = 252, which is All (255) minus Gve9 and Gve11.
        /// </summary>
        [Description("ППЭ-18-МАШ Акт общественного наблюдения за проведением ГИА в ППЭ")]
        [ReportInfo(Code="ppe18_mash", AllowedExaminationType = ExaminationType.EgeWritten | ExaminationType.EgeVerbal | ExaminationType.Oge | ExaminationType.SelvotorVerbal | ExaminationType.SelvotorWrittten | ExaminationType.SelvotorMix, CommonByExamDate = true)]
        [GiaReportName()]
        Ppe18Mash,

        /// <summary>
        /// Same 99 and 255 masks as Ppe62, without WithoutSeating or ByAuditoriumCount.
        /// </summary>
        [Description("ППЭ-19 Контроль изменения состава работников в день экзамена")]
        [ReportInfo(Code="ppe19", SConfiguration = ShowConfiguration.Standart | ShowConfiguration.Verbal | ShowConfiguration.Mix | ShowConfiguration.UseVoiceData, AllowedExaminationType = ExaminationType.All)]
        [ReportName("ST01-ppe19")]
        Ppe19,

        /// <summary>
        /// All (255) with CommonByExamDate; Ppe21 and Ppe22 repeat these settings.
        /// </summary>
        [Description("ППЭ-20 Акт об идентификации личности участника ГИА")]
        [ReportInfo(Code="ppe20", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe20")]
        Ppe20,

        [Description("ППЭ-21 Акт об удалении участника ГИА")]
        [ReportInfo(Code="ppe21", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe21")]
        Ppe21,

        [Description("ППЭ-22 Акт о досрочном завершении экзамена по объективным причинам")]
        [ReportInfo(Code="ppe22", AllowedExaminationType = ExaminationType.All, CommonByExamDate = true)]
        [ReportName("ST01-ppe22")]
        Ppe22,

        /// <summary>
        /// Other (0) mask, as on Ppe11 and Ppe12.
        /// </summary>
        [Description("ППЭ-23 Протокол печати КИМ в аудитории")]
        [ReportInfo(Code="ppe23", AllowedExaminationType = ExaminationType.Other)]
        [ReportName("ST01-ppe23")]
        Ppe23,

        /// <summary>
        /// Code only; Ikt53 follows the same pattern.
        /// </summary>
        [Description("ИКТ-5.1 Ведомость выполнения практических заданий по информатике и ИКТ в аудитории")]
        [ReportInfo(Code="ikt51")]
        [ReportName("ST01-ikt51")]
        Ikt51,

        /// <summary>
        /// Last member, so appending new members after it keeps every existing numeric value
        /// unchanged.
        /// </summary>
        [Description("ИКТ-5.3 Акт выполнения практических заданий по информатике и ИКТ в ППЭ")]
        [ReportInfo(Code="ikt53")]
        [ReportName("ST01-ikt53")]
        Ikt53
    }
}
