/*
 * Provides a WinForms filter panel that narrows a participant search by registration for, or
 * results of, essay-type exams (opus), and turns the user's choices into one SQL JOIN fragment
 * plus its named parameters. Bind fills the combos in dependency order: waves first, then exam
 * date types for those waves, then subjects for those date types; the wave and date handlers
 * repeat this chain when selections change. A caller reads Joins and then Params: both rebuild
 * ParamsValue from scratch, so Params must come last to leave the parameters in place. Every
 * generated fragment joins a derived table aliased opus onto an outer alias p by ParticipantID.
 */
namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Common;
    using Common.Entity;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Domain;
    using Domain.Consolidation;
    using MVP;
    using RBD.Client.Domain.Base;
    using RBD.Common.Enums;

    //В информационном уведомлении из Рособрнадзора № 08-872 от 12.08.2011 (Письмо-рассылка 22/55-327 от 16.08.2011) 
    //мы можем прочитать следующее: 
    //В соответствии с указанными Порядком и Критериями участник ГИА, получивший по сочинению (изложению) неудовлетворительный 
    //результат менее чем по критерию № 3 и (или) критерию № 4, может быть по решению ГЭК допущен 
    //к государственной итоговой аттестации в текущем учебном году по предмету «Русский язык» в резервные сроки. 
    //Указанное решение принимается в случае получения удовлетворительного результата (зачет) за сочинение (изложение), 
    //написанное (написанное) дополнительно в установленные для этого даты
    //Комментарий к этому же письму:
    //11. ... Однако полученная участником ГИА оценка за сочинение (изложение), написанное (написанное) в резервные сроки, 
    //используется в результате ГИА по русскому языку. ...
    //Выводы:
    //1. "Филтр по сочинениям/изложениям" данные которых положительны на одно из испытаний по резервному срку нельзя использовать для основного срока
    //Так как информации о том какая оценка была получена за опус в резовные сроки нет, то считаем ее Положительной тоже
    //2. Резервные сроки не учитываються.

    public partial class ParticipantSearchOpusFilter : UserControl, ISearch, ISearchContainer<ParticipantSearchOpusFilter> {
        /// <summary>
        /// Creates ParamsValue here so it is never null, even if it is read before Joins or Params.
        /// Only the wave and date combos are wired here; they drive the cascading rebinds.
        /// </summary>
        public ParticipantSearchOpusFilter() {
            InitializeComponent();
            ParamsValue = new Dictionary<string, object>();
            cbDates.EditValueChanged += cb_ExamDates_EditValueChanged;
            cbWave.EditValueChanged += cb_Wave_EditValueChanged;
        }
        /// <summary>
        /// Re-entrancy guard. Rebinding cbDates raises its EditValueChanged, and the guard makes
        /// that nested handler return, so subjects are rebound once per user change.
        /// </summary>
        private bool _binding;

        /// <summary>Включает в себя только результаты на плохо и звездочки
        /// 1:1 опусы
        /// </summary>
        const string OpusOnlyBadResults = @"join
        ( SELECT ParticipantID
        FROM rbd_Participants 
        WHERE
                EXISTS ( SELECT   res_HumanTests_main.REGION,
                                     res_HumanTests_main.HumanTestID
                            FROM     ( SELECT    REGION,
                                                        HumanTestID,
                                                        SubjectCode,
                                                        ParticipantFK
                                              FROM      res_HumanTests
                                              WHERE     ( res_HumanTests.SubjectCode IN (
                                                          20,21 )
                                                          {1}
                                                          AND res_HumanTests.REGION = rbd_Participants.REGION
                                                          AND res_HumanTests.ParticipantFK = rbd_Participants.ParticipantID
                                                          AND EXISTS ( SELECT   dat_Subjects.SubjectCode,
                                                                                dat_Exams.ExamDate
                                                                       FROM     dat_Exams
                                                                                INNER JOIN dat_Subjects ON dat_Exams.SubjectCode = dat_Subjects.SubjectCode
                                                                       WHERE    ExamGlobalID IN (:ExamIds)
                                                                                {0}
                                                                                AND res_HumanTests.SubjectCode = dat_Subjects.SubjectCode
                                                                                AND res_HumanTests.ExamDate = dat_Exams.ExamDate )
                                                        )
                                            ) res_HumanTests_main
                                            INNER JOIN res_Marks res_Marks_main ON ( res_Marks_main.REGION = res_HumanTests_main.REGION
                                                                                     AND res_Marks_main.HumanTestID = res_HumanTests_main.HumanTestID
                                                                                     AND res_Marks_main.Mark5 = 2
                                                                                    AND  res_HumanTests_main.SubjectCode in (20,21)
                                                                                     
                                                                                   )                                            
                                            )
                                            
                and not EXISTS (SELECT     res_HumanTests_main.REGION,
                                            res_HumanTests_main.HumanTestID
                                FROM     ( SELECT    REGION,
                                                        HumanTestID,
                                                        SubjectCode,
                                                        ParticipantFK
                                              FROM      res_HumanTests
                                              WHERE     ( res_HumanTests.SubjectCode IN (
                                                          20,21 )
                                                          {1}
                                                          AND res_HumanTests.REGION = rbd_Participants.REGION
                                                          AND res_HumanTests.ParticipantFK = rbd_Participants.ParticipantID
                                                          AND EXISTS ( SELECT   dat_Subjects.SubjectCode,
                                                                                dat_Exams.ExamDate
                                                                       FROM     dat_Exams
                                                                                INNER JOIN dat_Subjects ON dat_Exams.SubjectCode = dat_Subjects.SubjectCode
                                                                       WHERE    ExamGlobalID IN (:ExamIds)
                                                                                {0}
                                                                                AND res_HumanTests.SubjectCode = dat_Subjects.SubjectCode
                                                                                AND res_HumanTests.ExamDate = dat_Exams.ExamDate )
                                                        )
                                            ) res_HumanTests_main
                                            INNER JOIN res_Marks res_Marks_main ON ( res_Marks_main.REGION = res_HumanTests_main.REGION
                                                                                     AND res_Marks_main.HumanTestID = res_HumanTests_main.HumanTestID
                                                                                     AND res_Marks_main.Mark5 = 5
                                                                                    AND  res_HumanTests_main.SubjectCode in (20,21)
                                                                                     
                                                                                   )                                            
                                            )
        ) opus ON opus.ParticipantID = p.ParticipantID ";

        /// <summary>
        /// Order matters: BindExamDateTypes reads WaveCode, and BindSubjects reads
        /// SelectedExamDateTypes. SetupEnabledOpusResultsControls runs after BindSearchType has set
        /// a search type, so enabling matches the bound value.
        /// </summary>
        public void Bind() {
            BindWaves();
            BindExamDateTypes();
            BindSubjects();

            BindSearchType();

            BindConditions();

            SetupEnabledOpusResultsControls();
        }

        /// <summary>
        /// Fills the search type combo from the enum's descriptions and preselects
        /// RegistationAnyExams.
        /// </summary>
        void BindSearchType() {
            var searchType = typeof(ParticipantSearchOpusType).ToEnumList();
            cbSearchType.Bind(searchType, "Value", "Description");
            SearchType = ParticipantSearchOpusType.RegistationAnyExams;
        }

        /// <summary>
        /// Lists all waves; an empty selection means no wave filter later.
        /// </summary>
        void BindWaves() {
            cbWave.Bind<int>(DatWaves.FindNameEntityAll());
        }

        /// <summary>
        /// Saves the checked date types, rebinds the list for the current waves restricted to opus
        /// exams, clears the text, then re-checks saved values. Values no longer in the new list
        /// stay unchecked.
        /// </summary>
        void BindExamDateTypes() {
            var values = SelectedExamDateTypes;
            cbDates.Bind<ExamDateType>(DatExams.FindDates(WaveCode, (int[])null, DatExams.IsOpusExam));
            cbDates.SetEditValue(null);
            cbDates.ResetText();
            SelectedExamDateTypes = values;
        }

        /// <summary>
        /// Same save, rebind and restore pattern as date types, with subjects limited to the
        /// selected waves and date types.
        /// </summary>
        void BindSubjects() {
            var values = Subjects;
            cbSubjects.Bind<int>(DatSubjects.FindAllByExamDateTypes(WaveCode, SelectedExamDateTypes, true));
            cbSubjects.SetEditValue(null);
            cbSubjects.ResetText();
            Subjects = values;
        }

        /// <summary>
        /// Builds the process condition list from the dictionary, without code 204. It then
        /// prepends pseudo-codes used by Joins.
        /// </summary>
        void BindConditions() {
            var values = RbdcProcessCondition.FindAll().Cast<IDictionaryEntity>().ToEnumList();                 
            //Убираем условие обработки с кодом 204
            values = values.Where(x => x.Value != 204).ToList();
            //Добавляем
            values.Insert(0, new EnumDescription(-4, "Активный результат"));
            // Each Insert(0) goes before the previous one, so the final order is -1 (blank), -2,
            // -3, -4, then the real conditions.
            values.Insert(0, new EnumDescription(-3, "Программная блокировка"));
            values.Insert(0, new EnumDescription(-2, "Ручная блокировка"));
            values.Insert(0, new EnumDescription(-1, ""));   

            // Selecting -1 shows the blank entry, which ProcessCondition treats as no status
            // filter.
            cb_Status.Bind(values, "Value", "Description");
            cb_Status.EditValue = -1;
        }

        /// <summary>
        /// Empty array means no wave filter: Joins and Params then omit :WaveCodeOpus.
        /// </summary>
        [DefaultValueControl(new int[] { })]
        public int[] WaveCode {
            get {
                return cbWave.GetCobmoSelected();
            }
            set {
                cbWave.SetCobmoSelected(value);
            }
        }

        /// <summary>
        /// The index drives the OpusResults query: 1 adds Mark5 = 5, 2 adds Mark5 = 2, 3 keeps
        /// participants with no matching tests, and any other value (including -1) keeps those with
        /// at least one.
        /// </summary>
        [DefaultValueControl(-1)]
        public int OpusResultSelectedIndex {
            get {
                return cb_OpusResult.SelectedIndex;
            }
            set {
                cb_OpusResult.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Null means no variant filter. A number is written directly into the OpusResults SQL as
        /// h.VariantCode.
        /// </summary>
        [DefaultValueControl((string)null)]
        public int? VariantNumber {
            get {
                return tb_VariantNumber.Text.To<int?>();
            }
            set {
                tb_VariantNumber.EditValue = value;
            }
        }


        /// <summary>Условие обработки результата участника ЕГЭ
        /// </summary>
        [DefaultValueControl(-1)]
        public int? ProcessCondition {
            // Returns -1 whenever cb_Status is disabled, empty or on the blank entry. Only while
            // the OpusResults search type is chosen can a real code or a pseudo-code reach the
            // query.
            get {
                // Example: with OpusResults selected and "Ручная блокировка" chosen, EditValue is
                // -2. Joins then filters ProcessCondition to the range 201..300.
                if (cb_Status.Enabled && cb_Status.EditValue != null &&(int)cb_Status.EditValue != -1) {
                    return (int)cb_Status.EditValue;
                }
                return -1; 
            }
            set {
                cb_Status.EditValue = value;
            }
        }

        [DefaultValueControl(ParticipantSearchOpusType.None)]
        public ParticipantSearchOpusType SearchType {
            // An empty combo reads as None, which makes Params return no parameters and Joins
            // produce no fragment.
            get {
                return cbSearchType.EditValue != null
                           ? (ParticipantSearchOpusType) cbSearchType.EditValue
                           : ParticipantSearchOpusType.None;
            }
            set {
                cbSearchType.EditValue = (int) value;
            }
        }


        [DefaultValueControl(new int[] { })]
        public int[] Subjects {
            get {
                return cbSubjects.GetCobmoSelected();
            }
            set {
                cbSubjects.SetCobmoSelected(value);
            }
        }
        /// <summary>
        /// Коды типов экзамена
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]        
        public ExamDateType[] SelectedExamDateTypes {
            // cbDates holds its checked values as one comma-separated string. For example "A, B"
            // is split at commas and trimmed into two ExamDateType values.
            get {
                if (string.IsNullOrEmpty((string)cbDates.EditValue))
                    return new ExamDateType[] { };
                var result = cbDates.EditValue.ToString().Split(',');
                return result.Select((c) => new ExamDateType(c.Trim())).ToArray();
            }
            // Checks exactly the items whose value appears in the given list and unchecks the
            // rest. A null list unchecks everything. If the list has no items yet, the call does
            // nothing.
            set {
                var values = value != null ? value.Select(c => c.ToString()).ToArray() : new string[] { };
                if (cbDates.Properties.Items.Count == 0 || cbDates == null)
                    return;

                foreach (CheckedListBoxItem i in cbDates.Properties.Items) {
                    if (i.Value == null)
                        continue;

                    if (values.Contains(i.Value.ToString()))
                        i.CheckState = CheckState.Checked;
                    else
                        i.CheckState = CheckState.Unchecked;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChange {
            get {
                return !this.IsDefaultState();
            }
        }

        /// <summary>
        /// SelectedExamDateTypes has no DefaultValueControl attribute, so the date combo is cleared
        /// explicitly after the attributed properties are reset.
        /// </summary>
        public void ClearForm() {
            this.SetDefaultState();
            cbDates.SetEditValue(null);
            cbDates.ResetText();
        }

        /// <summary>
        /// Resolves the selected date types and subjects into exam ids for :ExamIds. Waves are not
        /// applied here; they are filtered in SQL via :WaveCodeOpus.
        /// </summary>
        public int[] GetExamIds() {
            var list = new List<DatExams>();

            //Выбраны только условие участия в опусах. Нельзя делать таблицу испытаний не выбрав ни одного типа экзамена
            if (SelectedExamDateTypes.Length == 0) {
                // With no date type checked, all exams with TestTypeCode 3 are taken, so the exam
                // table is never built from an empty date selection.
                list = DatExams.FindAll(x => x.TestTypeCode == 3).ToList();
            } else {
                list = DatExams.FindAllByExamDateTypes(SelectedExamDateTypes).ToList();
            }

            // Example: date types give exams of subjects 1, 2 and 3, and Subjects is {2}. Only the
            // exam ids of subject 2 are returned.
            if (Subjects.Any())
                list = list.Where(x => Subjects.Contains(x.SubjectCode.SubjectCode)).ToList();

            return list.Select(c => c.ExamGlobalID).ToArray();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string Joins {
            // Builds the JOIN for the current search type. Unknown types and None produce an empty
            // string. The optional subject and wave conditions are spliced in through
            // string.Format, and ParamsValue is reset here, so Params must be read afterwards.
            get {
                var sb = new StringBuilder();
                ParamsValue = new Dictionary<string, object>();

                switch (SearchType) {
                    // Keeps participants with at least one registration among the chosen exams.
                    // The inner JOIN drops anyone with none. The optional conditions end in AND,
                    // so they chain into the ExamGlobalID test.
                    case ParticipantSearchOpusType.RegistationAnyExams:

                        sb.Append(string.Format(
                            @"JOIN
	                                (
		                                SELECT p.ParticipantID
		                                FROM rbd_Participants p 
		                                JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
		                                JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                        where {0} {1} e.ExamGlobalID IN (:ExamIds)
	                                ) opus ON opus.ParticipantID = p.ParticipantID ",
                            Subjects.Any() ? " e.SubjectCode IN (:SubjectCodeOpus) AND " : string.Empty,
                            WaveCode.Any() ? " e.WaveCode IN (:WaveCodeOpus) AND " : string.Empty));
                        break;

                    // The LEFT JOINs keep every participant. Filters sit in the ON clause, so
                    // non-matching exams become NULL and are not counted. Example: with
                    // :ExamLength 3, a participant registered for 2 of them gives COUNT 2 < 3 and
                    // is kept; one registered for 0 is kept too.
                    case ParticipantSearchOpusType.NotRegistationAnyExams:

                        sb.Append(string.Format(@"JOIN
	                                (
                                        SELECT p1.ParticipantID
                                        FROM rbd_Participants p1
                                        LEFT JOIN rbd_ParticipantsExams pe ON p1.ParticipantID = pe.ParticipantID
	                                    LEFT JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID AND e.ExamGlobalID IN (:ExamIds) {0} {1}
	                                    GROUP BY p1.ParticipantID
	                                    HAVING COUNT(e.ExamGlobalID) < :ExamLength
                                    ) opus ON opus.ParticipantID = p.ParticipantID ",
                            Subjects.Any() ? " AND e.SubjectCode IN (:SubjectCodeOpus)" : string.Empty,
                            WaveCode.Any() ? " AND e.WaveCode IN (:WaveCodeOpus)" : string.Empty));

                        break;

                    // Counts distinct subjects a participant is registered for among the chosen
                    // exams and keeps them only if the count equals :SubLength. Example: subjects
                    // {1,2} give SubLength 2; a participant with exams only in subject 1 counts 1
                    // and is dropped.
                    case ParticipantSearchOpusType.RegistationAllSelectedExams:

                        sb.Append(string.Format(
                                    @"JOIN
	                                    (
                                            SELECT p.ParticipantID
                                                FROM rbd_Participants p 
                                                JOIN
                                                (
		                                            SELECT e.SubjectCode, pe.ParticipantID
		                                            from rbd_ParticipantsExams pe
		                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
		                                            where {0} {1} e.ExamGlobalID in (:ExamIds)
                                                )as pe ON pe.ParticipantID = p.ParticipantID
                                                GROUP BY p.ParticipantID
                                                HAVING COUNT(DISTINCT pe.SubjectCode) = :SubLength		                                    
	                                    ) opus ON opus.ParticipantID = p.ParticipantID ",
                                    Subjects.Any() ? " e.SubjectCode IN (:SubjectCodeOpus) AND " : string.Empty,
                                    WaveCode.Any() ? " e.WaveCode IN (:WaveCodeOpus) AND " : string.Empty));

                        break;

                    // The outer join keeps participants without rows, and HAVING COUNT = 0 keeps
                    // only those registered for none of the chosen exams.
                    case ParticipantSearchOpusType.NotRegistationAllSelectedExams:

                        sb.Append(
                            string.Format(@"JOIN
	                                    (
		                                    SELECT p.ParticipantID
                                                FROM rbd_Participants p 
                                                left outer JOIN
                                                (
		                                            SELECT e.ExamGlobalID, pe.ParticipantID
		                                            from rbd_ParticipantsExams pe
		                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
		                                            where {0} {1} e.ExamGlobalID in (:ExamIds)
                                                )as pe ON pe.ParticipantID = p.ParticipantID
                                                GROUP BY p.ParticipantID
                                                HAVING COUNT(DISTINCT pe.ExamGlobalID) = 0
	                                    ) opus ON opus.ParticipantID = p.ParticipantID ",
                                    Subjects.Any() ? " e.SubjectCode IN (:SubjectCodeOpus) AND " : string.Empty,
                                    WaveCode.Any() ? " e.WaveCode IN (:WaveCodeOpus) AND " : string.Empty));

                        break;
                    // Maps the status pseudo-codes to ProcessCondition ranges: a positive code is
                    // an exact match via a parameter, -2 means 201..300, -3 means 101..200, -4
                    // means up to 100, and -1 adds nothing.
                    case ParticipantSearchOpusType.OpusResults:

                        string statusQuery = string.Empty;
                        if (ProcessCondition > 0) {
                            statusQuery = " AND h.ProcessCondition = :ProcessCondition ";
                        }else if(ProcessCondition == -2){
                            statusQuery = " AND h.ProcessCondition > 200 and h.ProcessCondition <= 300 ";
                        }else if (ProcessCondition == -3) {
                            statusQuery = " AND h.ProcessCondition > 100 and h.ProcessCondition <= 200 ";
                        }else if (ProcessCondition == -4) {
                            statusQuery = "AND h.ProcessCondition <= 100 ";
                        }
                        // Counts each participant's tests joined to the chosen exams by subject
                        // and exam date, with mark, variant and status filters. The LEFT JOIN and
                        // COALESCE turn a missing count into 0. Example: index 3 keeps
                        // participants whose count is 0, while any other index needs at least one
                        // matching test.
                        sb.Append(string.Format(@"JOIN
	                                (
		                                SELECT p.ParticipantID
		                                FROM rbd_Participants p 
                                        LEFT JOIN 
                                        (SELECT h.ParticipantFK , COUNT(h.HumanTestID) AS cnt 
                                            from res_HumanTests h
                                            LEFT JOIN res_Marks m on m.HumanTestID = h.HumanTestID
                                            JOIN dat_Exams e ON h.SubjectCode = e.SubjectCode AND h.ExamDate = e.ExamDate
                                            where e.ExamGlobalID IN (:ExamIds)
                                            {0} {1} {2} {3} {4}
                                            GROUP BY h.ParticipantFK
                                        )h1 ON p.ParticipantID = h1.ParticipantFK      
                                        {5}
	                                ) opus ON opus.ParticipantID = p.ParticipantID ",
                          Subjects.Any() ? " AND e.SubjectCode IN (:SubjectCodeOpus) " : string.Empty,
                          WaveCode.Any() ? " AND e.WaveCode IN (:WaveCodeOpus) " : string.Empty,
                          OpusResultSelectedIndex == 1 ? " AND m.Mark5 = 5 " : OpusResultSelectedIndex == 2 ? " AND m.Mark5 = 2 " : string.Empty,
                          VariantNumber == null ? string.Empty : string.Format(" AND h.VariantCode = {0} ", VariantNumber.Value),                          
                          statusQuery,
                          OpusResultSelectedIndex == 3 ? " WHERE COALESCE(h1.cnt, 0) = 0 " : " WHERE COALESCE(h1.cnt, 0) > 0 "                        
                            ));

                        break;

                    // Uses the OpusOnlyBadResults template: participants with a Mark5 = 2 result
                    // in subjects 20 or 21 for the chosen exams and no Mark5 = 5 result among
                    // them. {0} takes the wave filter inside the exam subquery, and {1} takes the
                    // status filter on res_HumanTests.
                    case ParticipantSearchOpusType.BadOpusResultsWithAvailableGia:
                        // Clears the subject selection as a side effect of reading Joins. A later
                        // Params or GetExamIds call therefore sees no subjects and uses exams of
                        // every subject.
                        this.Subjects = new int[] { };
                        string statusQuery1 = string.Empty;
                        if (ProcessCondition > 0) {
                            statusQuery1 = " AND res_HumanTests.ProcessCondition = :ProcessCondition ";
                        } else if (ProcessCondition == -2) {
                            statusQuery1 = " AND res_HumanTests.ProcessCondition > 200 and res_HumanTests.ProcessCondition <= 300 ";
                        } else if (ProcessCondition == -3) {
                            statusQuery1 = " AND res_HumanTests.ProcessCondition > 100 and res_HumanTests.ProcessCondition <= 200 ";
                        } else if (ProcessCondition == -4) {
                            statusQuery1 = "AND res_HumanTests.ProcessCondition <= 100 ";
                        }                        
                        sb.AppendFormat(OpusOnlyBadResults,
                                        WaveCode.Any() ? " AND WaveCode IN (:WaveCodeOpus) " : string.Empty, statusQuery1);
                        break;

                    // Keeps participants having property 12 with value '1'. This ignores waves,
                    // dates and subjects, and Params adds no parameters for it.
                    case ParticipantSearchOpusType.HasValidTest:
                        sb.Append(string.Format(
                            @"JOIN
	                                (
		                                SELECT pp.ParticipantID
		                                FROM rbd_ParticipantProperties pp
                                        WHERE pp.Property = {0}
                                            and pp.PValue = '1'
                                    ) opus ON opus.ParticipantID = p.ParticipantID ", 12));
                        break;
                }

                return sb.ToString();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Params {
            // The returned string stays empty; the parameters go out through ParamsValue, which is
            // rebuilt on every read.
            get {
                ParamsValue = new Dictionary<string, object>();

                if (SearchType == ParticipantSearchOpusType.None || SearchType == ParticipantSearchOpusType.HasValidTest)
                    return string.Empty;

                var sb = new StringBuilder();

                var examIds = GetExamIds();

                // With no exams found, :ExamIds gets one NULL, which no exam id equals, so the joins
                // read as over an empty exam list (ExamLength and SubLength 0).
                if (!examIds.Any())
                    ParamsValue.Add("ExamIds", new int?[] { null });

                //Показываем только тех участников, которые не зарегистрированы хотя бы на 1 экзамен:
                //SearchType = ParticipantSearchOpusType.NotRegistationAnyExams
                //то количество экзаменов, на которые зарегистрированы участник, должно быть меньше examIds.Length
                if (SearchType == ParticipantSearchOpusType.NotRegistationAnyExams) {
                    // ExamLength is the number of exam ids from GetExamIds, with subjects applied
                    // but waves not, matched by the HAVING in NotRegistationAnyExams.
                    ParamsValue.Add("ExamLength", examIds.Length);
                }

                //Показываем только тех участников, которые зарегистрированы на все выбранные предметы:
                //SearchType = ParticipantSearchOpusType.RegistationAllSelectedExams
                //то количество предметов, для которых зарегистрированы участники, должно быть равно Subjects.Length
                if (SearchType == ParticipantSearchOpusType.RegistationAllSelectedExams) {
                    // With no subjects selected, SubLength is the number of distinct subjects among the selected exams
                    // of the selected stages, as the join counts them.
                    ParamsValue.Add("SubLength", Subjects.Any() ? Subjects.Length : DatExams.FindAll(x => examIds.Contains(x.ExamGlobalID) && (!WaveCode.Any() || WaveCode.Contains(x.WaveCode))).Select(x => x.SubjectCode.SubjectCode).Distinct().Count());
                }

                // Added only when subjects are chosen, matching the fragments that mention
                // :SubjectCodeOpus only in that case.
                if (Subjects.Any()) {
                    ParamsValue.Add("SubjectCodeOpus", Subjects);
                }

                if (WaveCode.Any()) {
                    ParamsValue.Add("WaveCodeOpus", WaveCode);
                }

                // When exam ids exist they are added here; when none exist, the NULL entry added
                // above is used instead, so ExamIds is never added twice.
                if (examIds.Any()) {
                    ParamsValue.Add("ExamIds", examIds);
                }        

                // Only a positive code is a real parameter; the negative pseudo-codes are expanded
                // into literal ranges by Joins.
                if (ProcessCondition > 0) {
                    ParamsValue.Add("ProcessCondition", ProcessCondition);
                }         

                return sb.ToString();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<string, object> ParamsValue { get; private set; }

        #region Implementation
        /// <summary>
        /// A wave change invalidates both the date list and the subject list, so both are rebound
        /// under the guard.
        /// </summary>
        private void cb_Wave_EditValueChanged(object sender, EventArgs e) {
            if (_binding)
                return;

            try {
                _binding = true;
                BindExamDateTypes();
                BindSubjects();
            }finally {
                _binding = false;
            }
        }

        /// <summary>
        /// A date change affects only the subject list.
        /// </summary>
        private void cb_ExamDates_EditValueChanged(object sender, EventArgs e) {
            if (_binding)
                return;

            try {
                _binding = true;
                BindSubjects();
            }finally {
                _binding = false;
            }
        }
        #endregion

        #region Рисование линии снизу
        /// <summary>
        /// Draws a black line along the control's bottom pixel row, at y = Height - 1.
        /// </summary>
        private void panelControl2_Paint(object sender, PaintEventArgs e) {
            Pen myPen = new Pen(Color.Black);
            e.Graphics.DrawLine(myPen, this.Location.X, this.Size.Height - 1, this.Location.X + this.Size.Width, this.Size.Height - 1);
        }
        #endregion

        /// <summary>
        /// Задается после открытия панели через FormFilter
        /// </summary>
        public ParticipantSearchExamFilter ExamFilter { get; set; }

        /// <summary>
        /// Raised by the close button with this control as its argument, so a listener can tell
        /// which filter panel to remove.
        /// </summary>
        public event Action<ParticipantSearchOpusFilter> OnClose;

        private void bt_Close_Click(object sender, EventArgs e) {
            if (OnClose != null)
                OnClose(this);
        }

        /// <summary>
        /// Изменяет доступность элементов управления, связанных с 
        /// результатами за опусы
        /// </summary>
        private void SetupEnabledOpusResultsControls() {
            var enabled = SearchType == ParticipantSearchOpusType.OpusResults;
            cb_Status.Enabled = enabled;
            tb_VariantNumber.Enabled = enabled;
            cb_OpusResult.Enabled = enabled;
            cbSubjects.Enabled = SearchType != ParticipantSearchOpusType.BadOpusResultsWithAvailableGia && SearchType != ParticipantSearchOpusType.None && SearchType != ParticipantSearchOpusType.HasValidTest;
            cbWave.Enabled = cbDates.Enabled = SearchType != ParticipantSearchOpusType.None && SearchType != ParticipantSearchOpusType.HasValidTest;
        }

        /// <summary>
        /// Re-evaluates which inputs apply whenever the search type changes.
        /// </summary>
        private void cbSearchType_EditValueChanged(object sender, EventArgs e) {
            SetupEnabledOpusResultsControls();
        }
    }
}
