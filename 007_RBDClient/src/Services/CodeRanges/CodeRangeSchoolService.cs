/*
 * Specializes the base code-range service for Opus ranges that belong to one school. The criteria
 * built here select the stored ranges, and the loaded Ranges are then narrowed by owner. Blank
 * numbers are built by the Opus generator. Subclasses can override CodeRangeOwner to change which
 * owner's ranges MyRanges returns.
 */
using System;
using System.Linq;
using RBD.Client.Common.Enums;
using RBD.Client.Services.BlankCodeGenerators;
using RBD.Client.Domain;
using RBD.Client.MVP;
using static RBD.Client.MVP.ServicesPresenter;
using NHibernate;
using NHibernate.Criterion;

namespace RBD.Client.Services.CodeRanges
{
    public class CodeRangeSchoolService : CodeRangeBaseService, ICodeRangeOpusBlanksService
    {
        protected const long DefaultRangeLength = 2000;

        protected override CodeRangeType CodeRangeType => CodeRangeType.Opus;

        /// <summary>
        /// The type restriction uses the Opus value as a literal, so overriding CodeRangeType alone
        /// does not change what this query selects.
        /// </summary>
        protected override ICriterion[] RangeCriterion()
        {
            return new ICriterion[]
            {
                Restrictions.Eq("School.Id",Key.OYId),
                Restrictions.Eq("CodeRangeType",CodeRangeType.Opus)
            };
        }
        /// <summary>
        /// This is virtual so a subclass can pick another owner, and MyRanges reads it lazily while
        /// being enumerated.
        /// </summary>
        protected virtual CodeRangeOwner CodeRangeOwner => CodeRangeOwner.Oo;

        protected override System.Collections.Generic.IEnumerable<RbdCodeRanges> MyRanges =>
            Ranges.Where(x => x.CodeRangeOwner == CodeRangeOwner);

        /// <summary>
        /// These are ranges whose owner is still the Unkonwn value, independent of CodeRangeOwner,
        /// so overriding the owner leaves this set unchanged.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<RbdCodeRanges> MyUnmappedRanges =>
            Ranges.Where(x => x.CodeRangeOwner == CodeRangeOwner.Unkonwn);

        public virtual RbdCodeRanges[] GetRangesForGovernment(Guid governmentId)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            
        }

        public virtual RbdCodeRanges[] GetRangeForSchool(Guid schoolId)
        {
            throw new NotImplementedException();
        }

        public override RbdCodeRanges[] GetRangeForPrintingHouse()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The variable part is passed to the static Opus generator, which returns the full blank
        /// number.
        /// </summary>
        protected override string ConstructBlankNumber(long variableNumber)
        {
            return OpusBlankCodeGenerator.ConstructBlankNumber(variableNumber);
        }
    }
}
