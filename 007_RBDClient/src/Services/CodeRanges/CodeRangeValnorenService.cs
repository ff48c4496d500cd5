/*
 * Serves the code ranges held at the regional level, the rows with neither a government nor a
 * school, of the one CodeRangeType fixed at construction (Interview when none is given), and
 * carves ranges for a government or a school out of them through the inherited CreateChildRange.
 * MyRanges is the inherited Ranges, so the printing house is given every regional range of this
 * type. The government and school getters look up that owner's ranges of this type first. When
 * there are none, they create one of DefaultRangeLength, so a first read also writes a new range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Domain;

namespace RBD.Client.Services.CodeRanges
{
    /// <summary>
    /// Диапазоны РЦОИ (без МСУ и ОО): из них выделяются диапазоны МСУ и ОО
    /// (по умолчанию — номера работ собеседования).
    /// </summary>
    public class CodeRangeValnorenService : CodeRangeSchoolService
    {
        /// <summary>
        /// Fixed for the instance's lifetime: every query and every range this service creates uses
        /// this type, so ranges of other types are never seen here.
        /// </summary>
        private readonly CodeRangeType _codeRangeType;

        public CodeRangeValnorenService()
            : this(CodeRangeType.Interview)
        {
        }

        public CodeRangeValnorenService(CodeRangeType codeRangeType)
        {
            _codeRangeType = codeRangeType;
        }

        protected override CodeRangeType CodeRangeType => _codeRangeType;

        protected override CodeRangeOwner CodeRangeOwner => CodeRangeOwner.Valnoren;

        /// <summary>
        /// Regional ranges are the rows with both links null; a row with a government or a school
        /// set belongs to that owner and is left out.
        /// </summary>
        protected override ICriterion[] RangeCriterion()
        {
            return new ICriterion[]
            {
                Restrictions.IsNull("Government"),
                Restrictions.IsNull("School"),
                Restrictions.Eq("CodeRangeType", CodeRangeType)
            };
        }

        protected override IEnumerable<RbdCodeRanges> MyRanges => Ranges;

        public RbdCodeRanges CreateRangeForGovernment(Guid governmentId, long length)
        {
            // The school argument is null, so the new range belongs to the government alone and
            // matches the government query below.
            return CreateChildRange(length, CodeRangeOwner.Msu, RbdGovernments.Find(governmentId), null);
        }

        public RbdCodeRanges CreateRangeForSchool(Guid schoolId, long length)
        {
            var school = RbdSchools.Find(schoolId);
            // The school's own government is attached too, so the range carries both links. The
            // government query, which requires School to be null, therefore does not count it.
            return CreateChildRange(length, CodeRangeOwner.Oo, school.Government, school);
        }

        /// <summary>
        /// Диапазоны МСУ; если у МСУ их нет — выделяется диапазон по умолчанию.
        /// </summary>
        public override RbdCodeRanges[] GetRangesForGovernment(Guid governmentId)
        {
            // Requiring a null School keeps the ranges of this government's schools out of the
            // government's own list.
            var ranges = RbdCodeRanges.FindAll(Restrictions.Eq("Government.Id", governmentId), Restrictions.IsNull("School"),
                Restrictions.Eq("CodeRangeType", CodeRangeType));
            // Example: a government with no ranges of this type gets one new range of
            // DefaultRangeLength, returned as a one-element array; a later call finds it and
            // creates nothing.
            return ranges.Any() ? ranges : new[] { CreateRangeForGovernment(governmentId, DefaultRangeLength) };
        }

        /// <summary>
        /// Диапазоны ОО; если у ОО их нет — выделяется диапазон по умолчанию.
        /// </summary>
        public override RbdCodeRanges[] GetRangeForSchool(Guid schoolId)
        {
            var ranges = RbdCodeRanges.FindAll(Restrictions.Eq("School.Id", schoolId), Restrictions.Eq("CodeRangeType", CodeRangeType));
            return ranges.Any() ? ranges : new[] { CreateRangeForSchool(schoolId, DefaultRangeLength) };
        }

        public override RbdCodeRanges[] GetRangeForPrintingHouse()
        {
            return MyRanges.ToArray();
        }
    }
}
