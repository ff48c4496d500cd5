/*
 * Report row types for experts: ExpertItem holds raw fields and builds display and grouping text
 * from them, and ExpertSubjectItem links one subject to an expert. A SchoolId of Guid.Empty marks
 * an expert with no school and switches the text properties to fallbacks.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ExpertItem
    {
        public int Dummy { get { return 1; } }

        public Guid SchoolId { get; set; }

        public Guid MsuId { get; set; }

        public int MsuCode { get; set; }

        public string Msu
        {
            get { return MsuId != Guid.Empty ? MsuCode.ToString() : "не определено"; }
        }

        public string School 
        {
            get { return SchoolId != Guid.Empty ? (SchoolCode + " - " + ShortName) : "не определено"; }         
        }

        public string SchoolGroupHeader
        {
            get
            {
                return SchoolId != Guid.Empty
                           ? (SchoolCode + " - " + ShortName)
                           : "Прочие места работы (не ОО)";
            }
        }

        /// <summary>
        /// Group key: school rows get a '!!!!!' prefix, so SchoolCode 15 gives '!!!!!15 - ' plus
        /// ShortName, while all others share '99999'. In ordinal string order '!' sorts before '9',
        /// so school groups come first.
        /// </summary>
        public string SchoolGroup
        {
            get { return SchoolId != Guid.Empty ? ("!!!!!" + SchoolCode + " - " + ShortName) : "99999"; }
        }

        public Guid ExpertId { get; set; }

        public int Code { get; set; }

        /// <summary>
        /// Parts are joined with single spaces and a null part becomes empty text, so a missing
        /// SecondName leaves a trailing space.
        /// </summary>
        public string FullName { get { return Surname + " " + Name + " " + SecondName; } }

        /// <summary>
        /// The series and a space come first only when DocSeries is non-null, and a null DocName
        /// adds nothing. For example, series '45 01' and DocName '123456' give '45 01 123456'.
        /// </summary>
        public string DocumentInfo { get { return (DocSeries != null ? (DocSeries + " ") : "") + (DocName??""); } }

        public string JobPlace
        {
            get { return SchoolId != Guid.Empty ? School : NotSchoolJob; }
        }

        public string JobPosition { get; set; }

        /// <summary>
        /// Joins with a bare comma. The matching list must be set, because a null list throws on
        /// ToArray.
        /// </summary>
        public string Subjects { get { return string.Join(",", SubjectList.ToArray()); } }

        public string SubjectsThird { get { return string.Join(",", SubjectThirdList.ToArray()); } }

        public string SubjectsVoice { get { return string.Join(",", SubjectVoiceList.ToArray()); } }

        public List<int> SubjectCodesList { get; set; }

        public List<string> SubjectList { get; set; }

        public List<int> SubjectThirdCodesList { get; set; }

        public List<string> SubjectThirdList { get; set; }

        public List<int> SubjectVoiceCodesList { get; set; }

        public List<string> SubjectVoiceList { get; set; }

        public int SchoolCode { get; set; }

        public string ShortName { get; set; }

        public string Surname { get; set; }

        public string Name { get; set; }

        public string SecondName { get; set; }

        public string DocSeries { get; set; }

        public string DocName { get; set; }

        public string NotSchoolJob { get; set; }
    }

    public class ExpertSubjectItem
    {
        public int SubjectCode { get; set; }
        public string SubjectName { get; set; }

        public int ThirdCheckInt { get; set; }   
        /// <summary>
        /// True only for values above zero, so zero and negative values read as false.
        /// </summary>
        public bool ThirdCheck { get { return ThirdCheckInt > 0; } }

        public int CheckForm { get; set; }
        public Guid ExpertId { get; set; }
    }
}
