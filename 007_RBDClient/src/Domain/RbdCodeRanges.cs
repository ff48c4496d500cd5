/*
 * Persists a numeric code range from StartCode to EndCode, possibly nested in a parent range, and
 * hands out codes from it either in sequence through GetNext or at random through GetRandom.
 * Random codes are stored as RbdUsedWorkCodes rows, and each random draw first reloads those rows
 * so that codes already taken are excluded. The random path starts by drawing and rejecting
 * collisions against an in-memory used set. Once the range is more than half used, or draws keep
 * colliding, that instance switches permanently to picking from a precomputed free set. Every
 * persistence path checks that the range stays inside its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using Iesi.Collections.Generic;
using RBD.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.CodeRanges;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_CodeRanges")]
    public class RbdCodeRanges : BaseGuidCreateDate<RbdCodeRanges>
    {
        private readonly Random rnd = new Random();
        /// <summary>
        /// Filled only in free-set mode: codes in range not yet known to be used.
        /// </summary>
        private HashSet<long> _freeCodeValues = new HashSet<long>();
        /// <summary>
        /// Holds the active random strategy; it starts as the rejection method and is only ever
        /// reassigned to the free-set method.
        /// </summary>
        private delegate long GetRandowVal();
        private GetRandowVal _curGetRandowVal;
        /// <summary>
        /// Filled only in rejection mode and emptied on the switch, which lets Used fall through to
        /// the free-set count.
        /// </summary>
        private HashSet<long> _usedCodeValues = new HashSet<long>();
        private DateTime? CurrentUsedCodeSavingTime { get; set; }

        public RbdCodeRanges()
        {
            _curGetRandowVal = GetRandowWhileCountOfUsedCodesIsSmall;
            _usedCodeValues.UnionWith(GetUseCodeValues(CurrentUsedCodeSavingTime));
            CurrentUsedCodeSavingTime = DateTimeService.Now;
        }

        /// <summary>
        /// Adds, without clearing first, each code from StartCode to EndCode inclusive that is
        /// absent from collForExcept; for 100..199 with 60 excluded, 40 codes are added.
        /// </summary>
        public void SetFreeCodesValues(HashSet<long> collForExcept)
        {
            for (long value = StartCode; value <= EndCode; value++)
            {
                if(!collForExcept.Contains(value))
                    _freeCodeValues.Add(value);
            }
        }

        #region Properties

        [PrimaryKey(PrimaryKeyType.Guid, Column = "CodeRangeID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [Property("StartCode")]
        public virtual long StartCode { get; set; }

        [Property("EndCode")]
        public virtual long EndCode { get; set; }

        [Property("CurrentCode")]
        public virtual long CurrentCode { get; set; }

        [Property("CodeRangeType")]
        public virtual CodeRangeType CodeRangeType { get; set; }

        [BelongsTo("CurrentRegionID")]
        public virtual RbdCurrentRegion CurrentRegion { get; set; }

        [BelongsTo("GovernmentID")]
        public virtual RbdGovernments Government { get; set; }

        [BelongsTo("SchoolID")]
        public virtual RbdSchools School { get; set; }

        [Property("CodeRangeOwner")]
        public virtual CodeRangeOwner CodeRangeOwner { get; set; }

        [BelongsTo("ParentCodeRangeID")]
        public virtual RbdCodeRanges ParentCodeRange { get; set; }

        [HasMany(ColumnKey = "CodeRangeID", Table = "rbd_UsedWorkCodes", Lazy = true, Inverse = true)]
        public virtual Iesi.Collections.Generic.ISet<RbdUsedWorkCodes> UsedWorkCodes { get; set; }

        /// <summary>
        /// Inclusive size: StartCode 100 and EndCode 199 give 100.
        /// </summary>
        public int Length
        {
            get { return (int)(EndCode - StartCode + 1); }
        }

        public bool IsEmpty
        {
            get { return 0 == Used; }
        }

        public long Remaining
        {
            get { return Length - Used; }
        }

        /// <summary>
        /// Counts from whichever state is live: the used set in rejection mode, Length minus the
        /// free set in free-set mode, otherwise CurrentCode minus StartCode. For 100..199, 40 free
        /// codes give 60 used; with both sets empty and CurrentCode 130, 30 are used.
        /// </summary>
        public long Used
        {
            get
            {
                if (_usedCodeValues.Count != 0)
                {
                    return _usedCodeValues.Count;
                }
                if(_freeCodeValues.Count != 0)
                {
                    return Length - _freeCodeValues.Count;
                }

                return CurrentCode - StartCode;
            }
        }
        
        /// <summary>
        /// GetNext and GetRandom both throw once this holds.
        /// </summary>
        public bool IsFull
        {
            get { return Length <= Used; }
        }


        #endregion

        #region As Job - > to BLLs

        /// <summary>
        /// Saves at once, so CheckInnerRange validates the bounds against the new parent here;
        /// returns this for chaining.
        /// </summary>
        public RbdCodeRanges SetParent(RbdCodeRanges parent)
        {
            ParentCodeRange = parent;
            Save();
            return this;
        }

        /// <summary>
        /// Returns CurrentCode as it was before the increment, so the stored CurrentCode names the
        /// next code: 100 is returned and 101 is saved.
        /// </summary>
        public long GetNext()
        {
            if (IsFull)
            {
                throw new ApplicationException("Диапазон польностю использован");
            }
            var current = CurrentCode++;
            Save();
            return current;
        }

        /// <summary>
        /// Runs the active strategy, then stores the chosen code as an RbdUsedWorkCodes row, which
        /// later reloads of used codes pick up. A full range throws EndOfRangeException carrying
        /// Id, unlike the ApplicationException thrown by GetNext.
        /// </summary>
        public long GetRandom()
        {
            if (IsFull)
            {
                throw new EndOfRangeException("Диапазон польностю использован", Id);
            }
            
            var rndItem = _curGetRandowVal();
            var newUCW = new RbdUsedWorkCodes(rndItem, this);
            newUCW.Save();

            return rndItem;
        }

        private long GetRandomWhenALotOfUsedCodes()
        {
            // Reloads the used codes so that codes recorded since the free set was built are
            // dropped from it.
            var usedCodes = GetUseCodeValues(null);
            _freeCodeValues.ExceptWith(usedCodes);

            if (_freeCodeValues.Count < 1)
            {
                // CurrentCode is set to EndCode in memory before throwing; it is not saved here.
                CurrentCode = EndCode;
                throw new EndOfRangeException("Диапазон польностю использован", Id);
            }

            // rnd.Next(Count - 1) gives an index from 0 to Count - 2; with one free code, Next(0)
            // returns 0, so that code is taken.
            var rndItem = _freeCodeValues.ElementAt(rnd.Next(_freeCodeValues.Count - 1));
            _freeCodeValues.Remove(rndItem);

            // Keeps CurrentCode as a progress marker: EndCode 199 with 10 codes still free stores
            // 189.
            CurrentCode = EndCode - _freeCodeValues.Count;
            Save();
            return rndItem;
        }

        private long GetRandowWhileCountOfUsedCodesIsSmall()
        {
            // Merges codes recorded in rbd_UsedWorkCodes into the local set before drawing.
            _usedCodeValues.UnionWith(GetUseCodeValues(null));
            if (_usedCodeValues.Count == Length)
            {
                CurrentCode = EndCode;
                throw new EndOfRangeException("Диапазон польностю использован", Id);
            }
            long rndItem;
            var trySelectCount = 0;
            // Up to 200 random draws. If all of them collide, the code is taken from the free set
            // instead.
            do
            {
                // rnd.Next(0, Length) yields 0 to Length - 1, so drawn codes span StartCode to
                // EndCode.
                rndItem = rnd.Next(0, Length) + StartCode;
                trySelectCount++;
            } while (_usedCodeValues.Contains(rndItem) && trySelectCount < 200);

            if (_usedCodeValues.Contains(rndItem))
            {
                // Every draw collided: switch modes for good, build the free set from the used
                // set, clear the used set and take a code from the free set.
                _curGetRandowVal = GetRandomWhenALotOfUsedCodes;
                SetFreeCodesValues(_usedCodeValues);
                _usedCodeValues = new HashSet<long>();
                return GetRandomWhenALotOfUsedCodes();
            }
            
            _usedCodeValues.Add(rndItem);
            // CurrentCode mirrors the number of used codes: StartCode 100 with 5 used stores 105.
            CurrentCode = _usedCodeValues.Count + StartCode;
            Save();

            // Switches for later calls once more than half is used, for example 51 of 100, or when
            // the successful draw took all 200 tries.
            if (_usedCodeValues.Count > Length / 2 || trySelectCount >= 200)
            {
                _curGetRandowVal = GetRandomWhenALotOfUsedCodes;
                SetFreeCodesValues(_usedCodeValues);
                _usedCodeValues = new HashSet<long>();
            }

            return rndItem;
        }

        #endregion

        #region Internal methods

        private void CheckInnerRange()
        {
            // Only a range with a parent is checked; bounds are inclusive, so a child equal to its
            // parent passes.
            if (ParentCodeRange != null)
            {
                if (StartCode < ParentCodeRange.StartCode ||
                    EndCode > ParentCodeRange.EndCode)
                {
                    throw new ArgumentOutOfRangeException("Границы диапазона выходят за родительский диапазон");
                }
            }
        }

        /// <summary>
        /// Each persistence override runs the parent-bounds check first, so an out-of-bounds range
        /// throws before anything is written.
        /// </summary>
        public override void Save()
        {
            CheckInnerRange();
            base.Save();
        }

        public override void SaveAndFlush()
        {
            CheckInnerRange();
            base.SaveAndFlush();
        }

        public override void Create()
        {
            CheckInnerRange();
            base.Create();
        }

        public override void CreateAndFlush()
        {
            CheckInnerRange();
            base.CreateAndFlush();
        }

        public override void Update()
        {
            CheckInnerRange();
            base.Update();
        }

        public override void UpdateAndFlush()
        {
            CheckInnerRange();
            base.UpdateAndFlush();
        }

        /// <summary>
        /// Возвращает уже использованные коды
        /// </summary>
        private HashSet<long> GetUseCodeValues(DateTime? lastAddDate)
        {
            // The argument is overwritten with null, so every call loads all used codes of this
            // range rather than only recent ones.
            lastAddDate = null;
            // Over WCF the column is read as int and widened to long; otherwise it is read as long
            // directly.
            var codes = ConfigService.ConnectionType == ConnectionType.Wcf
                            ? GetCodes<int>(lastAddDate).Select(x => (long)x).ToArray()
                            : GetCodes<long>(lastAddDate);
            return new HashSet<long>(codes);
        }

        private T[] GetCodes<T>(DateTime? lastAddDate)
        {
            // This is plain SQL run with QueryLanguage.Sql; the CreateDate filter and its curTime
            // parameter are added together, only when a date is given.
            var hql = string.Format("SELECT u.UsedCodeValue " +
                                    "FROM rbd_UsedWorkCodes u " +
                                    "WHERE u.CodeRangeID = :RangeId {0}", lastAddDate.HasValue ? " and u.CreateDate > :curTime " : "");

            var sq =
                new SimpleQuery<T>(typeof(RbdUsedWorkCodes), QueryLanguage.Sql,
                                   hql);

            sq.SetParameter("RangeId", Id);
            if (lastAddDate.HasValue)
                sq.SetParameter("curTime", lastAddDate);

            return sq.Execute();
        }

        public static List<CodeRangesDto> FindDtoByIds(ICollection<Guid> codeRangesIds)
        {
            // An empty collection returns an empty list without querying; a null collection throws
            // from Any.
            if (!codeRangesIds.Any())
            {
                return new List<CodeRangesDto>();
            }

            const string hql = @"SELECT CodeRangeID as DtoID,
                            REGION ,
                            ParentCodeRangeID as ParentCodeRange,
                            StartCode ,
                            EndCode ,
                            CurrentCode ,
                            CodeRangeType ,
                            CurrentRegionID as CurrentRegion,
                            GovernmentID as Government,
                            SchoolID as School,
                            CodeRangeOwner ,
                            CreateDate ,
                            UpdateDate
                    FROM rbd_CodeRanges
                        WHERE {0}";

            // The IN (:ids) filter fills the WHERE placeholder, and the ids are passed to
            // FindHugeData along with the query; aliases such as DtoID rename the columns for the
            // DTO.
            return ActiveRecordExtensions.FindHugeData<CodeRangesDto, RbdCodeRanges, Guid>(codeRangesIds, string.Format(hql,
                                                                                         "CodeRangeID IN (:ids)"));
        }

        #endregion
    }
}
