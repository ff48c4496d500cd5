/*
 * Maps the optional orl_ExamsExtensions table, which marks exams as written and voice on one day,
 * or as hidden. When the table does not exist, every lookup sees an empty set and both checks
 * return false. Otherwise, rows come from the CacheDictionary resolved from the container.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.BL;

namespace RBD.Client.Domain
{
    [ActiveRecord("orl_ExamsExtensions", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class OrlExamsExtensions : ActiveRecordBase<OrlExamsExtensions>
    {
        private const string TableName = "orl_ExamsExtensions";

        /// <summary>
        /// The key is assigned, not generated, so ExamGlobalId must be set before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int ExamGlobalId { get; set; }

        [Property]
        public virtual bool WrittenAndVoiceOneDay { get; set; }

        [Property]
        public virtual bool IsHidden { get; set; }

        /// <summary>
        /// The value is computed on each access, so every FindAll call checks for the table again.
        /// </summary>
        public static bool IsEnabled => SqlUtils.CheckExistTable(TableName);

        public static HashSet<OrlExamsExtensions> FindAll()
        {
            if (!IsEnabled)
                return new HashSet<OrlExamsExtensions>();

            var cacheDictionary = WinsdorContainer.GetContainer.Resolve<CacheDictionary>();
            return cacheDictionary.FindAll<OrlExamsExtensions>();
        }

        public static int[] GetWrittenAndVoiceOneDayExamIds()
        {
            return FindAll()
                .Where(x => x.WrittenAndVoiceOneDay)
                .Select(x => x.ExamGlobalId).ToArray();
        }

        public static int[] GetIsHiddenExamIds()
        {
            return FindAll()
                .Where(x => x.IsHidden)
                .Select(x => x.ExamGlobalId).ToArray();
        }

        /// <summary>
        /// Each call rebuilds the id array through FindAll. For example, rows 5 (flag true) and 7
        /// (flag false) make id 5 return true and id 7 return false.
        /// </summary>
        public static bool IsWrittenAndVoiceOneDay(int examGlobalId)
        {
            return GetWrittenAndVoiceOneDayExamIds().Contains(examGlobalId);
        }
         
        public static bool IsHiddenExam(int examGlobalId)
        {
            return GetIsHiddenExamIds().Contains(examGlobalId);
        }
    }
}
