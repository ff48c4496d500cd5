/*
 * Maps rows of the dat_Subjects table to subject objects, whose equality and hash code both rest
 * on SubjectCode alone. Most static lookups start from FindAll, which reads subjects from the
 * CacheDictionary resolved from the container and keeps only those of the highest SchemeVersionID.
 * Lookups by wave, exam date or exam type instead take the subject references held by DatExams
 * rows, so they may repeat a subject. Two methods skip the cache and run raw SQL through
 * NHibernate. The remaining static helpers relate subject codes to each other: plus or minus 50,
 * base mathematics onto profile mathematics, and plus or minus DeltaVoiceSubjectCode for linked
 * Gia9 subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Client.Helpers;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// ActiveRecord entity with a read-write second-level cache; since Equals and GetHashCode use
    /// only SubjectCode, two instances with the same code count as the same subject in sets,
    /// Distinct and Contains.
    /// </summary>
    [Serializable, ActiveRecord("dat_Subjects", Cache = CacheEnum.ReadWrite)]
    public class DatSubjects : ActiveRecordBase<DatSubjects>, ICloneable, IEquatable<DatSubjects>
    {
        /// <summary>
        /// The offset between a subject and its linked code in GetLinkedSubjectCodesForGia9; base
        /// mathematics (22) is folded onto profile mathematics (2) by MergeMathematicCodes.
        /// </summary>
        public const int DeltaVoiceSubjectCode = 20;
        public const int MathematicsBaseCode = 22;
        public const int MathematicsProfileCode = 02;

        private int subjectCode;
        private int subjectGlobalID;
        private decimal schemeVersionID;
        private int testTypeCode;
        private string subjectName;
        private bool needThirdCheck;
        private int taskAmountA;
        private int taskAmountB;
        private int taskAmountC;
        private int taskAmountD;

        /// <summary>
        /// GetOpusSubjectCodes hands out this same array instance, so a caller that writes into it
        /// changes it for every later reader.
        /// </summary>
        public static readonly int[] OpusSubjectCodes = new[] { 20, 21 };

        public static readonly int GveRussianSubjectCode = 51;

        /// <summary>
        /// Assigned key: the code must be set before the entity is saved, because ActiveRecord does
        /// not generate it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "SubjectCode")]
        public virtual int SubjectCode
        {
            get { return subjectCode; }
            set { subjectCode = value; }
        }

        [Property("SubjectGlobalID")]
        public virtual int SubjectGlobalID
        {
            get { return subjectGlobalID; }
            set { subjectGlobalID = value; }
        }

        [Property("SchemeVersionID")]
        public virtual decimal SchemeVersionID
        {
            get { return schemeVersionID; }
            set { schemeVersionID = value; }
        }

        [Property("TestTypeCode")]
        public virtual int TestTypeCode
        {
            get { return testTypeCode; }
            set { testTypeCode = value; }
        }

        [Property("SubjectName")]
        public virtual string SubjectName
        {
            get { return subjectName; }
            set { subjectName = value; }
        }

        public virtual string SubjectShortName
        {
            // Takes the first three characters of SubjectName, so the name must be non-null and at
            // least three characters long or Substring throws; codes listed as voice subjects get
            // the "_У" suffix.
            get { return string.Format("{0}{1}", SubjectName.Substring(0, 3), IsVoice ? "_У" : string.Empty); }            
        }

        public virtual string SubjectCodeName
        {
            get
            {
                // Example: code 22 with name "X" gives "22 - X"; ToString and the code-labelled
                // lists use this form.
                var result = string.Format("{0} - {1}", SubjectCode, SubjectName);
                return result;
            }
        }

        [Property("NeedThirdCheck")]
        public virtual bool NeedThirdCheck
        {
            get { return needThirdCheck; }
            set { needThirdCheck = value; }
        }

        [Property("TaskAmountA")]
        public virtual int TaskAmountA
        {
            get { return taskAmountA;}
            set { taskAmountA = value; }
        }

        [Property("TaskAmountB")]
        public virtual int TaskAmountB
        {
            get { return taskAmountB; }
            set { taskAmountB = value; }
        }

        [Property("TaskAmountC")]
        public virtual int TaskAmountC
        {
            get { return taskAmountC; }
            set { taskAmountC = value; }
        }

        [Property("TaskAmountD")]
        public virtual int TaskAmountD
        {
            get { return taskAmountD; }
            set { taskAmountD = value; }
        }

        public static CacheDictionary Cache
        {
            get
            {
                CacheDictionary cache = null;
                try
                {
                    // Any failure to resolve the cache from the container is swallowed, and a
                    // fresh CacheDictionary is returned instead; the container is asked again on
                    // every read of this property.
                    cache = WinsdorContainer.GetContainer.Resolve<CacheDictionary>();
                }
                catch (Exception)
                {
                }
                return cache ?? new CacheDictionary();
            }
        }

        public virtual bool Equals(DatSubjects obj)
        {
            // A null argument is never equal; the same reference is equal at once without
            // comparing codes.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Only the code is compared, so copies made by Clone, or rows with different names or
            // scheme versions, are equal whenever their codes match.
            return obj.SubjectCode == SubjectCode;
        }

        public string SpecializationName
        {
            get { return SubjectHelper.GetSpecializationName(SubjectName); }
        }

        public static DatSubjects Find(int id)
        {
            // Returns null when the code is absent from the latest scheme version, unlike
            // FindByCode, which throws.
            return FindAll().FirstOrDefault(x => x.SubjectCode == id);
        }

        public static int[] GetOpusSubjectCodes()
        {
            return OpusSubjectCodes;
        }

        public virtual bool IsOpus
        {
            // Decided by the test type, not by membership in OpusSubjectCodes.
            get { return TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Opus; }
        }

        public virtual bool IsVoice
        {
            get
            {
                // Code-based membership in the extension's voice list; SubjectShortName and
                // FindAllWithoutVoice depend on it.
                return DatSubjectsExtensions.VoiceSubjectCodes.Contains(SubjectCode);
            }
        }

        public virtual bool IsVoiceQuasi
        {
            get
            {
                return DatSubjectsExtensions.VoiceSubjectCodesQuasi.Contains(SubjectCode);
            }
        }

        public static SubjectExamEntity[] FindSubjectExamEntity()
        {
            // Distinct relies on Equals and GetHashCode here, so a subject with several exams
            // yields one entry.
            var subjects = DatExams.FindAll().Select(x => x.SubjectCode).Distinct();

            // Essay (Opus) subjects are left out of the exam entity list. Each entry starts unselected.
            return subjects.Where(p=> NotOpusSubject(p)).Select(p => new SubjectExamEntity
                                       {
                                           Choose = false,
                                           SubjectCode = p.SubjectCode,
                                           SubjectName = p.SubjectName,
                                           TestTypeCode = p.TestTypeCode
                                       }).ToArray();
        }

        public static DatSubjects[] FindAll(int[] subjects)
        {
            // The subjects array must not be null; codes absent from the latest scheme version are
            // simply missing from the result.
            return FindAll().Where(x => subjects.Contains(x.SubjectCode)).ToArray();
        }

        public static DatSubjects[] FindAll()
        {
            // An empty cache yields an empty array, which also keeps Max below from throwing on an
            // empty sequence.
            if (Cache.FindAll<DatSubjects>().Count == 0)
                return new DatSubjects[] {};

            // Only rows of the newest scheme version survive: with rows at versions 1 and 2, only
            // the version-2 rows are returned, sorted by SubjectCode.
            decimal sv = Cache.FindAll<DatSubjects>().Max(x => x.SchemeVersionID);
            return Cache.FindAll<DatSubjects>().Where(x => x.SchemeVersionID == sv).OrderBy(x => x.SubjectCode).ToArray();
        }

        /// <summary>
        /// The subjects a participant's subject lists (short programme, profiling) offer: the
        /// written ones, since an oral part goes with its written subject.
        /// </summary>
        public static DatSubjects[] FindSpecializations()
        {
            return FindAllWithoutVoice();
        }

        public static DatSubjects[] FindAllWithoutVoice()
        {
            // Drops codes found in either voice list, so a subject in only one of them is still
            // excluded.
            return FindAll().Where(x => x.IsVoice==false && x.IsVoiceQuasi==false).ToArray();
        }

        public static DatSubjects[] FindAllOpus()
        {
            return FindAll().Where(x => x.IsOpus).ToArray();
        }

        public static List<INameEntity<int>> FindNameEntityAll()
        {
            return FindNameEntityAll(x=>true);            
        }

        /// <summary>
        /// Загрузка всех предметов по тестТайп-коду
        /// </summary>
        /// <param name="testTypeCode"></param>
        /// <returns></returns>
        public static List<INameEntity<int>> FindNameEntityAll(TestTypeCode testTypeCode)
        {
            // Compares the stored integer test type with the enum value cast to int.
            return FindNameEntityAll(x => x.TestTypeCode == (int)testTypeCode);
        }

        /// <summary>
        /// Проверка является ли предмет типа ЕГЭ
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static bool IsEgeSubject(DatSubjects subject)
        {
            // The subject must not be null, since its TestTypeCode is read directly.
            return subject.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Ege;
        }

        /// <summary>
        /// Проверка является ли предмет типа ЕГЭ (ТС или П)
        /// </summary>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static bool NotOpusSubject(DatSubjects subject)
        {
            // True only for the Ege, Gve and Other test types, so a subject of any further type is
            // rejected both here and by OpusSubject.
            return subject.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Ege ||
                   subject.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Gve ||
                   subject.TestTypeCode == (int) RBD.Common.Enums.TestTypeCode.Other;
        }

        public static bool OpusSubject(DatSubjects subject)
        {
            return subject.TestTypeCode == (int)RBD.Common.Enums.TestTypeCode.Opus;
        }

        public static List<INameEntity<int>> FindNameEntityAll(Predicate<DatSubjects> predicate)
        {
            // Each matching subject becomes a NameEntity whose ID is the code and whose Name is
            // the plain subject name, in FindAll's code order.
            return FindAll()
                .Where(item => predicate(item))
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectName })                
                .Cast<INameEntity<int>>().ToList();
        }

        public static List<INameEntity<int>> FindNameEntityWithCodesAll()
        {
            // Same as FindNameEntityAll, except that Name carries the "code - name" label.
            return FindAll()                
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectCodeName })                
                .Cast<INameEntity<int>>().ToList();
        }        


        public static List<INameEntity<int>> FindNameEntitySpecializationWithoutVoice(TestTypeCode testTypeCode, Predicate<DatSubjects> predicate)
        {
            // Both conditions must hold: the test type matches, and the caller's predicate accepts
            // the subject.
            return FindAllWithoutVoice()
                .Where(item => item.TestTypeCode == (int)testTypeCode && predicate(item))
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectName })
                .Cast<INameEntity<int>>().ToList();
        }

        public static List<INameEntity<int>> FindNameEntitySpecializationWithoutVoice()
        {
            return FindAllWithoutVoice()
                .Where(item => NotOpusSubject(item))
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectName })
                .Cast<INameEntity<int>>().ToList();
        }

        public static List<INameEntity<int>> FindNameEntitySpecializationWithoutVoice(TestTypeCode testTypeCode)
        {
            // Keeps written subjects of one test type; opus subjects come through only when that
            // type is Opus.
            return FindAllWithoutVoice()
                .Where(item => item.TestTypeCode == (int)testTypeCode)                
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectName })
                .Cast<INameEntity<int>>().ToList();
        }

        public static List<INameEntity<int>> FindNameEntitySpecializationWithoutVoice(TestTypeCode testTypeCode, int[] codeRange)
        {
            // An empty codeRange means no code filter: with {} every subject of the type is kept,
            // with {2, 22} only those two codes; a null codeRange throws on Length.
            return FindAllWithoutVoice()
                .Where(item => item.TestTypeCode == (int)testTypeCode && (codeRange.Length == 0 || (codeRange.Length > 0 && codeRange.Contains(item.SubjectCode))))
                .Select(item => new NameEntity<int> { ID = item.SubjectCode, Name = item.SubjectName })
                .Cast<INameEntity<int>>().ToList();
        }

        public static DatSubjects FindByCode(int code)
        {
            // Throws InvalidOperationException when no subject of the latest scheme version has
            // this code.
            return FindAll().First(x => x.SubjectCode == code);
        }

        public static List<DatSubjects> FindByCode(List<int> code)
        {
            // Result keeps FindAll's order; duplicate or unknown codes in the list have no effect.
            return FindAll().Where(x => code.Contains(x.SubjectCode)).ToList();
        }

        /// <summary>
        /// Загрузка всех предметов для волн
        /// </summary>
        /// <param name="waves">коды волн</param>
        /// <returns></returns>
        public static List<DatSubjects> FindAllByWaves(int[] waves)
        {
            // One entry per matching exam row, so a subject with exams in several listed waves
            // appears several times; callers such as FindAllByExamDateTypes remove repeats with a
            // HashSet.
            return DatExams.FindAll().Where(w => waves.Contains(w.WaveCode)).Select(s => s.SubjectCode).ToList();
        }

        /// <summary>
        /// Загрузка всех предметов для волн и даты
        /// </summary>
        /// <param name="wave">код волн</param>
        /// <param name="examDate">дата экзамена</param>
        /// <returns></returns>
        public static List<DatSubjects> FindAllInWaveAndDate(int wave, string examDate)
        {
            // The exam date is compared as a string, so it must match the stored text exactly,
            // format included.
            return DatExams.FindAll().Where(w => w.WaveCode == wave && w.ExamDate == examDate).Select(s => s.SubjectCode).ToList();
        }

    /// <summary>
    /// Загрузка всех предметов для даты экзамена
    /// </summary>
    /// <param name="examDate"></param>
    /// <returns></returns>
    public static List <DatSubjects> FindAllByExamDate(string examDate) {
      return FindAllByExamDate(exam => true, examDate);
    }

    /// <summary>
    /// Загрузка всех предметов для даты экзамена и списка предметов
    /// </summary>
    /// <param name="filter"></param>
    /// <param name="examDate"></param>
    /// <returns></returns>
    public static List <DatSubjects> FindAllByExamDate (Func <DatExams, bool> filter, string examDate) {
      // The caller's filter runs first, then the exact string match on the date; duplicates per
      // exam row are kept.
      return DatExams.FindAll ().Where (filter).Where (w => w.ExamDate == examDate).Select (s => s.SubjectCode).ToList ();
    }

    /// <summary>
    /// Загрузка предметов для волны/экзамена
    /// Если flOpusSubject=
    /// true - все предметы типа ГВЭ
    /// false - все предметы типа ЕГЭ, ГИА, ТС, П
    /// </summary>
    /// <param name="waves">коды волн</param>
    /// <param name="examDateTypes"></param>
    /// <param name="flOpusSubject"> </param>
    /// <returns></returns>
    public static List<INameEntity<int>> FindAllByExamDateTypes(int[] waves, ExamDateType[] examDateTypes, bool flOpusSubject)
    {
      var subj = new HashSet<DatSubjects>();
      // Waves are used only when no exam date types are given; example: waves {1} with null
      // examDateTypes takes this branch.
      if (waves != null && waves.Length > 0 && (examDateTypes == null || examDateTypes.Length==0))
      {
        subj.UnionWith(FindAllByWaves(waves));
      }
      else if (examDateTypes != null && examDateTypes.Length > 0)
      {
        // Once date types are present, waves are ignored: each date and type pair adds its
        // subjects, and the HashSet merges repeats by code.
        foreach (var item in examDateTypes)
          subj.UnionWith(FindAllByExamDateType(item.ExamDate, item.ExamType));
      }
      else
      {
          // With neither waves nor date types, every subject of the latest scheme version is
          // taken.
          subj.UnionWith(FindAll());
      }

      // The flag chooses between the essay (Opus) subjects and the EGE, GIA and agreement-on-question subjects.
      // A subject of any other test type is dropped in both cases.
      var c = flOpusSubject
             ? subj.Where(OpusSubject)
             : subj.Where(NotOpusSubject);
      // true keeps only Opus subjects, false keeps Ege, Gve and Other; each result is labelled
      // "code - name", and the list follows HashSet enumeration order, not code order.
      return c.Select(x => new NameEntity<int>(x.SubjectCode, x.SubjectCodeName)).OfType<INameEntity<int>>().ToList();
    }

    public static List<INameEntity<int>> FindAllByExamDateTypes(int[] waves, ExamDateType[] examDateTypes)
    {
        // Shorthand that always asks for the non-Opus subjects.
        return FindAllByExamDateTypes(waves, examDateTypes, false);
    }

      /// <summary>
      /// Загрузка всех предметов по дате экзамена и типу
      /// </summary>
      /// <param name="examDate"></param>
      /// <param name="examType"></param>
      /// <returns></returns>
      public static List<DatSubjects> FindAllByExamDateType(string examDate, ExamType examType)
      {
          // Both the date string and the exam type must match exactly; the list holds one subject
          // reference per matching exam row.
          var l = DatExams.FindAll().Where(w => w.ExamDate == examDate && w.ExamType == examType).ToList();
          return l.Select(s => s.SubjectCode).ToList();
      }

        public static List<NameEntity<int>> FindAllInWaveAndDateForStation(Guid ppeid, int wave, string examdate)
        {
            // Joins exams to subjects and to station exams, filtered by station and wave; the date
            // clause is added only when a date is given, and the subjects come straight from
            // dat_Subjects, without the cache or the scheme-version filter.
            var qs = new SimpleQuery<NameEntity<int>>(typeof(DatExams), QueryLanguage.Sql, string.Format(@"
				SELECT
					s.SubjectCode as ID, s.SubjectName as Name 
				FROM 
					dat_Exams as e
				JOIN 
					dat_Subjects s  ON e.SubjectCode = s.SubjectCode
				JOIN 
					rbd_StationsExams  as se ON se.ExamGlobalID = e.ExamGlobalID
				WHERE se.StationID = :sid AND e.WaveCode = :wc  {0}
				", !string.IsNullOrEmpty(examdate) ? " AND e.ExamDate = :edate " : string.Empty));
            qs.SetParameter("sid", ppeid);
            qs.SetParameter("wc", wave);
            // The edate parameter is bound only when the clause containing it was added; the two
            // conditions must stay in step, or NHibernate fails on a missing or unknown named
            // parameter.
            if (!string.IsNullOrEmpty(examdate)) qs.SetParameter("edate", examdate);
            // AliasToBean maps the ID and Name column aliases onto NameEntity properties, so the
            // aliases must match those property names exactly.
            qs.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(NameEntity<int>)));

            return qs.Execute().ToList();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Any other type is never equal, even if it carries the same code.
            if (obj is DatSubjects) return Equals((DatSubjects) obj);
            return false;
        }

        /// <summary>
        /// Таблица предметов
        /// </summary>
        /// <returns></returns>
        public static TORNETOR.Client.Dto.SubjectsDto[] GetSubjectsTable()
        {
            // Reads every row of dat_Subjects across all scheme versions, bypassing the cache; the
            // selected column names must match SubjectsDto property names for AliasToBean.
            var sql = @"SELECT SubjectCode
                    ,SubjectName
                    ,TestTypeCode                  
                    ,NeedThirdCheck                  
                FROM dat_Subjects";
            var q = new SimpleQuery<TORNETOR.Client.Dto.SubjectsDto>(typeof(DatSubjects), QueryLanguage.Sql, sql);
            q.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(TORNETOR.Client.Dto.SubjectsDto)));
            return q.Execute();
        }

        public static int[] GetAllSubjectCodes(int subjectCode)
        {
            // Each group lists the related codes of one subject; a code in a group returns that
            // whole group, e.g. 9 gives {9, 29, 59}.
            int[] socialMathematicsSubjectCodes = {2, MathematicsBaseCode, 52};
            int[] historySubjectCodes = {9, 29, 59};
            int[] physicsSubjectCodes = {10, 30, 60};
            int[] chemistrySubjectCodes = {11, 31, 61};
            int[] biologySubjectCodes = {13, 33, 63};
            int[] literatureSubjectCodes = {14, 34, 64};

            if (socialMathematicsSubjectCodes.Contains(subjectCode)) return socialMathematicsSubjectCodes;
            if (historySubjectCodes.Contains(subjectCode)) return historySubjectCodes;
            if (physicsSubjectCodes.Contains(subjectCode)) return physicsSubjectCodes;
            if (chemistrySubjectCodes.Contains(subjectCode)) return chemistrySubjectCodes;
            if (biologySubjectCodes.Contains(subjectCode)) return biologySubjectCodes;
            if (literatureSubjectCodes.Contains(subjectCode)) return literatureSubjectCodes;            
            // Codes outside the groups are paired with their counterpart 50 apart: 5 gives {5,
            // 55}, 55 gives {5, 55}, and 50 gives {0, 50}.
            return subjectCode < 50
                       ? new[] {subjectCode, subjectCode + 50}
                       : new[] {subjectCode - 50, subjectCode};
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals; changing SubjectCode while the object sits in a HashSet
            // makes it unfindable there.
            return SubjectCode;
        }

        public virtual object Clone()
        {
            // Shallow copy; every field declared here is a value type or a string, so the copy can
            // be edited without touching the original's values.
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            return SubjectCodeName;
        }

        /// <summary>
        /// Получить имя типа испытания по коду.
        /// </summary>
        /// <returns></returns>
        public string GetTestTypeName()
        {
            // IsDefined guards the cast, so a code outside the enum yields an empty name instead
            // of an unnamed enum value.
            if (Enum.IsDefined (typeof (RBD.Common.Enums.TestTypeCode), TestTypeCode)) {
                return ((RBD.Common.Enums.TestTypeCode) TestTypeCode).GetDescription();
            }

            return string.Empty;
        }

        /// <summary>
        /// название предмета с типом испытания
        /// </summary>
        public string SubjectFullName
        {
            // For an unknown test type this gives the name followed by "()", because
            // GetTestTypeName returns an empty string.
            get { return string.Format("{0} ({1})", SubjectName, GetTestTypeName()); }
        }

        public static int MergeMathematicCodes(int subjectCode)
        {
            // Only base mathematics (22) is remapped, onto profile mathematics (2); every other
            // code passes through.
            if (subjectCode == MathematicsBaseCode)
                return MathematicsProfileCode;
            return subjectCode;
        }

        public static bool EqualEgeSubjects(int subjectCode1, int subjectCode2)
        {
            // Example: 22 and 2 count as the same subject, while 22 and 52 do not.
            return MergeMathematicCodes(subjectCode1) == MergeMathematicCodes(subjectCode2);
        }

        public static int[] GetLinkedSubjectCodesForGia9(int subjectCode)
        {
            //В случае пересдачи вернем два предмета, иначе - сам исходный предмет
            var subjectCodes = Modules.IsUltimateGia9 ? DatSubjectsExtensions.VoiceSubjectCodes : DatSubjectsExtensions.VoiceSubjectCodesQuasi;

            //если собираемся проводить пересдачу, то вернем два предмета (основной предмет + пересдача)
            if (subjectCodes.Contains(subjectCode))
            {
                // The code is itself in the chosen list, so it is returned with its base code 20
                // lower: if the list holds 21, input 21 gives {1, 21}.
                return new[] {subjectCode - DeltaVoiceSubjectCode, subjectCode};
            }

            //если для предмета есть связанный предмет, то вернем два предмета (исходный + пересдача)
            if (subjectCodes.Contains(subjectCode + DeltaVoiceSubjectCode))
            {
                // The code's counterpart 20 higher is in the list, so both are returned with the
                // base first: if the list holds 21, input 1 gives {1, 21}.
                return new[] { subjectCode, subjectCode + DeltaVoiceSubjectCode };
            }

            //в обычных случаях вернем ровно один исходный предмет
            return new[] {subjectCode};
        }
    }
}
