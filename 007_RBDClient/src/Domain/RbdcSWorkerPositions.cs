/*
 * Maps the rbdc_SWorkerPositions table as a lazily loaded ActiveRecord dictionary of worker
 * positions with read-only caching. It adds helpers on top: a "code - name" label, a list of ID
 * and label pairs for every row, and a lookup by WorkerPositionCode. It also tests whether a
 * position is in the fixed set of five codes that work in all exams on a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbdc_SWorkerPositions", Lazy = true, Cache = CacheEnum.ReadOnly)]
    [Serializable]
    public class RbdcSWorkerPositions : RbdcDictionary<RbdcSWorkerPositions>
    {
        #region Свойства

        [PrimaryKey(PrimaryKeyType.Native)]
        public virtual int SWorkerPositionID { get; set; }

        [Property(NotNull = true)]
        public virtual int SWorkerPositionCode { get; set; }

        [Property]
        public virtual String SWorkerPositionName { get; set; }

        #endregion

        #region Методы

        /// <summary>
        /// For code 3 and name Expert this gives "3 - Expert"; a null name leaves "3 - ".
        /// </summary>
        public virtual String GetCodeName()
        {
            return String.Format("{0} - {1}", SWorkerPositionCode, SWorkerPositionName);
        }

        /// <summary>
        /// Loads every row through the inherited FindAll and pairs each row's primary key with its
        /// code-name label, typed as the interface for callers.
        /// </summary>
        public static List<INameEntity<int>> FindCodeNameEntityAll()
        {
            var all = FindAll();
            return all.Select(item => new NameEntity<int>
                {
                    ID = item.SWorkerPositionID,
                    Name = item.GetCodeName(),
                }).Cast<INameEntity<int>>().ToList();
        }

        /// <summary>
        /// The cast passes the enum's numeric value to the inherited Find. An int does not convert
        /// implicitly to the enum, so this call does not recurse into this overload.
        /// </summary>
        public static RbdcSWorkerPositions Find(WorkerPositionCode id)
        {
            return Find((int)id);
        }

        #endregion

        #region Реализация 

        public override int CodeField
        {
            get { return SWorkerPositionID; }
        }

        public override String NameField
        {
            get { return SWorkerPositionName; }
        }

        public override int PrimaryKey
        {
            get { return SWorkerPositionID; }
        }
        #endregion

        /// <summary>
        /// A code with no matching WorkerPositionCode member returns false instead of being cast to
        /// an undefined enum value; a null position throws.
        /// </summary>
        public static bool WorkInAllExamsInDate(RbdcSWorkerPositions position)
        {
            if (Enum.IsDefined(typeof(WorkerPositionCode), position.SWorkerPositionCode))
                return WorkInAllExamsInDate((WorkerPositionCode)position.SWorkerPositionCode);
            return false;
        }

        /// <summary>
        /// Holds the same five codes as the enum overload below, as ints, so the two must be
        /// changed together.
        /// </summary>
        public static int[] GetPositionsWorkInAllExamsInDate()
        {
            return new[] { (int)WorkerPositionCode.Chairman, (int)WorkerPositionCode.Editor, (int)WorkerPositionCode.Expert, (int)WorkerPositionCode.Recorder, (int)WorkerPositionCode.Recordist };
        }

        public static bool WorkInAllExamsInDate(WorkerPositionCode position)
        {
            return position == WorkerPositionCode.Chairman 
                || position == WorkerPositionCode.Editor
                || position == WorkerPositionCode.Expert
                || position == WorkerPositionCode.Recorder
                || position == WorkerPositionCode.Recordist;
        }
    }
}
