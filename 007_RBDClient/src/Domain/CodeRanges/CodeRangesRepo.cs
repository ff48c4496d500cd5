/*
 * Allocates numeric code ranges: top-level server ranges, child ranges nested inside a parent, and
 * single codes drawn from a range. A child request first tries the space after the highest
 * existing child (CreateChildRange). If that throws NotFindRangeException,
 * CreateChildRangeAdvanced falls back to CreateChildRangeWily, which scans the gaps between
 * existing children using FindFreeRange. Both paths end in TryCreateRange. That method either
 * persists a new RbdCodeRanges through ActiveRecord or, when Key.IsValnoren is set, hands the
 * allocation to a stored procedure. Codes for use come from another stored procedure, and a null
 * result is reported as EndOfRangeException.
 */
using System;

namespace RBD.Client.Domain.CodeRanges
{
    using System.Collections.Generic;
    using System.Linq;

    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Transform;

    using RBD.Client.Common.Enums;

    using TORNETOR.Client.Dto.Interfaces;

    public static class CodeRangesRepo
    {
        /// <summary>
        /// Projection target for the HQL in CreateChildRangeWily, filled by AliasToBean through the
        /// StartCode and EndCode setters, and the return type of FindFreeRange.
        /// </summary>
        private class CodeRangeEntity
        {
            /// <summary>
            /// Shared "no space" result: StartCode is -1, so Length is 0, and a request for a
            /// positive length never fits it.
            /// </summary>
            public static CodeRangeEntity Empty = new CodeRangeEntity { StartCode = -1, EndCode = -1 };

            public long StartCode { get; set; }

            public long EndCode { get; set; }

            /// <summary>
            /// Inclusive length, e.g. 10..19 gives 10; any StartCode of 0 or below gives 0.
            /// </summary>
            public virtual long Length
            {
                get
                {
                    return StartCode > 0 ? EndCode - StartCode + 1 : 0;
                }
            }
        }

        /// <summary>
        /// Creates a system-owned server range whose current code starts at startCode, persisting
        /// it at once through Create.
        /// </summary>
        public static RbdCodeRanges CreateRange(long startCode, long endCode)
        {
            var range = new RbdCodeRanges
                {
                    CodeRangeOwner = CodeRangeOwner.System,
                    CodeRangeType = CodeRangeType.Server,
                    StartCode = startCode,
                    EndCode = endCode,
                    CurrentCode = startCode
                };
            range.Create();
            return range;
        }

        /// <summary>
        /// При вызове создания вложенного диапазона, еспли VALNOREN обходим порядок выделения, чтобы не было конфликтов
        /// </summary>
        public static RbdCodeRanges TryCreateRangeUseStoredProc(Guid parentId, long startRangeCode, long length)
        {
            // End is inclusive: start 100 and length 50 give 149.
            long endRangeCode = startRangeCode + length - 1;

            string query = @"exec usp_WorkCodesCreateRange :parentId, :val1, :val2 ";
            var sq = new ScalarQuery<Guid?>(typeof(Version), QueryLanguage.Sql, query);
            sq.SetParameter("parentId", parentId);
            sq.SetParameter("val1", startRangeCode);
            sq.SetParameter("val2", endRangeCode);
            Guid? id = sq.Execute();

            // The procedure yields no id when the requested span conflicts with an existing range.
            if (!id.HasValue)
            {
                throw new CouldNotCreateRangeException("Нельзя выделить диапазон в эти рамках, тут уже создан другой диапазон");
            }

            // The record is reloaded by id, and a missing row is treated as the same failure.
            var range = ActiveRecordBase<RbdCodeRanges>.Find(id.Value);
            if (range == null)
            {
                throw new CouldNotCreateRangeException("Нельзя выделить диапазон в эти рамках, тут уже создан другой диапазон");
            }

            return range;
        }

        private static RbdCodeRanges TryCreateRange(CodeRangeEntity range, long length, RangeAllocationType allocationType, RbdCodeRanges parentRange)
        {
            return TryCreateRange(range.StartCode, range.EndCode, length, allocationType, parentRange);
        }

        /// <summary>
        /// Fits a block of the given length into the inclusive interval. A normal allocation takes
        /// the low end and Final takes the high end. For 100..199 and length 30, a normal
        /// allocation gives 100..129 and Final gives 170..199.
        /// </summary>
        private static RbdCodeRanges TryCreateRange(long startRangeCode, long endRangeCode, long length, RangeAllocationType allocationType, RbdCodeRanges parentRange)
        {
            var intervalLength = endRangeCode - startRangeCode + 1;
            if (intervalLength < length)
            {
                // CreateChildRangeAdvanced catches this exception to switch to the gap search.
                throw new NotFindRangeException("Нельзя выделить диапазон, нет места");
            }

            var currentStartRangeCode = startRangeCode;
            var currentEndRangeCode = startRangeCode + length - 1;

            if (allocationType == RangeAllocationType.Final)
            {
                currentEndRangeCode = endRangeCode;
                currentStartRangeCode = endRangeCode - length + 1;
            }


            // In this mode the stored procedure allocates instead, using parentRange.Id, so
            // parentRange must be non-null here.
            if (Key.IsValnoren)
            {
                return TryCreateRangeUseStoredProc(parentRange.Id, currentStartRangeCode, length);
            }

            var serverRange = new RbdCodeRanges
                {
                    CodeRangeType = CodeRangeType.Server,
                    StartCode = currentStartRangeCode,
                    EndCode = currentEndRangeCode,
                    CurrentCode = currentStartRangeCode,
                    ParentCodeRange = parentRange
                };
            serverRange.Create();
            return serverRange;
        }

        /// <summary>
        /// Fast path that only looks beyond the highest child EndCode; gaps between children are
        /// not considered here.
        /// </summary>
        private static RbdCodeRanges CreateChildRange(RbdCodeRanges range, long length, RangeAllocationType allocationType)
        {
            const string query =@"select max(cr.EndCode) 
                            from RbdCodeRanges cr 
                            where cr.ParentCodeRange = :range";

            ScalarQuery<long> scalar = new ScalarQuery<long>(typeof(RbdCodeRanges), QueryLanguage.Hql, query);
            scalar.SetParameter("range", range);
            long maxEndRangeCode = scalar.Execute();

            // A maximum of 0 is taken to mean the parent has no children, so the whole parent
            // interval is offered.
            if (maxEndRangeCode == 0)
            {
                return TryCreateRange(range.StartCode, range.EndCode, length, allocationType, range);
            }
            else
            {
                // E.g. parent 1..1000 with children ending at 400 leaves 401..1000 to allocate
                // from.
                var startRangeCode = maxEndRangeCode + 1;
                return TryCreateRange(startRangeCode, range.EndCode, length, allocationType, range);
            }
        }

        /// <summary>
        /// Considers only busy ranges lying wholly inside the window. With Final it returns the
        /// space after their highest EndCode; otherwise it returns the space before their lowest
        /// StartCode. For window 1..100 and busy 20..30 and 50..60, Final gives 61..100 and the
        /// other mode gives 1..19. With no busy range inside, the whole window is returned.
        /// </summary>
        private static CodeRangeEntity FindFreeRange(long startPosition, long endPosition, IEnumerable<CodeRangeEntity> busysRanges, RangeAllocationType allocationType)
        {
            var query = busysRanges.Where(x => x.StartCode >= startPosition) //  находим диапазоны  в тукущем диапазоне
                .Where(x => x.EndCode <= endPosition).ToArray();

            if (query.Any()) //  если такие есть то
            {
                if (allocationType == RangeAllocationType.Final)
                {
                    var max = query.Max(x => x.EndCode);
                    // A busy range ending exactly at the window end leaves nothing after it.
                    if (endPosition == max) 
                    {
                        return CodeRangeEntity.Empty; //  это означает что в диапазоне нет места
                    }
                    startPosition = max + 1;
                }
                else
                {
                    var min = query.Min(x => x.StartCode);
                    if (startPosition == min)
                    {
                        return CodeRangeEntity.Empty;
                    }
                    endPosition = min - 1;
                }
            }

            return new CodeRangeEntity { StartCode = startPosition, EndCode = endPosition };
        }

        /// <summary>
        /// Only NotFindRangeException triggers the fallback; CouldNotCreateRangeException from the
        /// stored-procedure path propagates to the caller.
        /// </summary>
        public static RbdCodeRanges CreateChildRangeAdvanced(RbdCodeRanges range, long length, RangeAllocationType allocationType)
        {
            try
            {
                return CreateChildRange(range, length, allocationType);
            }
            catch (NotFindRangeException)
            {
                return CreateChildRangeWily(range, length, allocationType);
            }
        }

        /// <summary>
        /// First tries the whole parent window, then one window bounded by each existing child,
        /// taken in ascending StartCode order. The first window whose free part is long enough is
        /// used.
        /// </summary>
        private static RbdCodeRanges CreateChildRangeWily(RbdCodeRanges range, long length, RangeAllocationType allocationType)
        {
            const string query = @"select cr.StartCode as StartCode, 
                            cr.EndCode as EndCode 
                            from RbdCodeRanges cr 
                            where cr.ParentCodeRange = :range 
                            order by cr.StartCode";

            var sq = new SimpleQuery<CodeRangeEntity>(typeof(RbdCodeRanges), QueryLanguage.Hql, query);
            sq.SetParameter("range", range);
            sq.SetResultTransformer(Transformers.AliasToBean<CodeRangeEntity>());
            CodeRangeEntity[] rangesResults = sq.Execute(); // забираем все диапазоны в порядке увеличения кодов

            var found = FindFreeRange(range.StartCode, range.EndCode, rangesResults, allocationType); // находим свободный интервал для нашего вложеннного ренджа первый с начала или первый с конца (при AllocationType)

            if (found.Length >= length) //  если нашли
            {
                return TryCreateRange(found, length, allocationType, range); //  создаем наш вложенный рендж
            }

            foreach (var currentRange in rangesResults) //  если не нашли свободный интервал, то пробуем в других интервалах, которые не пересекаются тут.
            {
                long startPosition;
                long endPosition;

                // Final looks below this child, from the parent start to just before the child.
                // The other mode looks above it, from just after the child to the parent end.
                if (allocationType == RangeAllocationType.Final)
                {
                    startPosition = range.StartCode;
                    endPosition = currentRange.StartCode - 1;
                }
                else
                {
                    startPosition = currentRange.EndCode + 1;
                    endPosition = range.EndCode;
                }

                found = FindFreeRange(startPosition, endPosition, rangesResults, allocationType);   //  поиск свободного интервала с позиции 

                if (found.Length >= length)
                {
                    return TryCreateRange(found, length, allocationType, range);
                }
            }

            // Reached only when neither the whole parent nor any child-bounded window had room.
            throw new NotFindRangeException("Нельзя выделить диапазон, нет места");
        }

        public static long GetValueFromServer(Guid codeRangeId)
        {
            return GetValueFromServer(codeRangeId, false);
        }

        /// <summary>
        /// The stored procedure returns the next code from the range and passes the serial flag
        /// through; the single-argument overload sends false.
        /// </summary>
        public static long GetValueFromServer(Guid codeRangeId, bool serialQueue)
        {
            string query = @"exec usp_WorkCodeGetNumber :val, :serial";

            var sq = new ScalarQuery<long?>(typeof(Version), QueryLanguage.Sql, query);
            sq.SetParameter("val", codeRangeId);
            sq.SetParameter("serial", serialQueue);
            long? number = sq.Execute();
            
            if (!number.HasValue)
            {
                // A null result means the range is used up; the exception carries the range id.
                throw new EndOfRangeException("Диапазон польностю использован", codeRangeId);
            }

            return number.Value;
        }

        /// <summary>
        /// Resolved from the container on every access.
        /// </summary>
        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }

    public class NotFindRangeException : ApplicationException
    {
        public NotFindRangeException(string message)
            : base(message)
        { }   
    }

    public class CouldNotCreateRangeException : ApplicationException
    {
        public CouldNotCreateRangeException(string message)
            : base(message)
        { }
    }

    /// <summary>
    /// Lets callers see which range ran out of codes.
    /// </summary>
    public class EndOfRangeException : ApplicationException
    {
        public Guid CodeRangeId { get; private set; }

        public EndOfRangeException(string message, Guid codeRangeId)
            : base(message)
        {
            CodeRangeId = codeRangeId;
        }   
    }
}
