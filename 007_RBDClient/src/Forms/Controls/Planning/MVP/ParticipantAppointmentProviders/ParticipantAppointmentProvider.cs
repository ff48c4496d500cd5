/*
 * Chooses and runs participant-appointment queries for planning. The factory returns a plain
 * provider that runs one query for the filter's exam, unless Gia9 distribution, voice seating, an
 * Ege test type and a language subject all hold; in that case the filter's GiaForm picks a
 * subclass. Each subclass also runs the same query for a paired exam of the other form. It then
 * keeps or drops the first result's items by whether their ItemId appears in that paired result.
 * The subclasses differ only in which paired exam they look up and whether a match keeps or drops
 * an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Participants;
using RBD.Client.MVP;
using TORNETOR.Client.Dto.Extensions;

namespace RBD.Client.Forms.Controls.Planning.MVP.ParticipantAppointmentProviders
{
    public class ParticipantAppointmentProvider
    {
        public virtual IEnumerable<ParticipantAppointmentEntity> GetData(PartisipantAppointmentFilterEntity filter)
        {
            // Copies the filter's settings into a single query, reading Exam and MainFilter
            // directly, so the filter must carry both.
            return new ParticipantAppointmentQuery
                       {
                           OnlyNotDistributed = filter.OnlyNotDistributed,
                           Areas = filter.MainFilter.Areas,
                           Governments = filter.MainFilter.Governments,
                           PartisipantLimit = filter.PartisipantLimit,
                           OnlyGiaAllowed = filter.OnlyGiaAllowed,
                           ExamId = filter.Exam.ExamGlobalID,
                           FormatCode = filter.ExamFormatCode
                       }.Execute();
        }
    }


    public class ParticipantAppointmentProviderFactory : ServicesPresenter
    {
        /// <summary>
        /// A language-subject filter with a GiaForm other than StandardAndVoice, Written or Verbal also falls
        /// through to the plain provider.
        /// </summary>
        public ParticipantAppointmentProvider Create(PartisipantAppointmentFilterEntity filter)
        {
            // All four conditions must hold; a null SubjectCode becomes its default value before
            // the language check.
            if (ConfigService.IsDistribGia9 && Key.IsVoiceSeating() && filter.MainFilter.TestType == RBD.Common.Enums.TestTypeCode.Ege &&
                filter.SubjectCode.GetValueOrDefault().IsLingvo())
            {
                switch (filter.MainFilter.GiaForm)
                {
                    case RBD.Common.Enums.GiaForm.StandardAndVoice:
                        return new ParticipantAppointmentProviderVoiceMixed();

                    case RBD.Common.Enums.GiaForm.Written:
                        return new ParticipantAppointmentProviderOnlyLingvoStandard();

                    case RBD.Common.Enums.GiaForm.Verbal:
                        return new ParticipantAppointmentProviderOnlyLingvoVerbal();
                }
            }

            return new ParticipantAppointmentProvider();
        }
    }

    public class ParticipantAppointmentProviderVoiceMixed : ParticipantAppointmentProvider, ILingvoGia9ParticipantAppointmentProvider
    {
        /// <summary>
        /// Overridable hook that supplies the paired exam, here the voice form of the given exam.
        /// </summary>
        protected virtual DatExams TryFindOtherFormExam(DatExams exam)
        {
            return exam.TryFindVoiceExam();
        }

        public override IEnumerable<ParticipantAppointmentEntity> GetData(PartisipantAppointmentFilterEntity filter)
        {
            var allItems = base.GetData(filter);

            var otherExam = TryFindOtherFormExam(filter.Exam);
            // Without a paired exam nothing is narrowed and the base result is returned whole.
            if (otherExam == null) return allItems;

            // Matches the base query in every setting except ExamId, so both sets come from the
            // same areas, governments and limit.
            var otherFormItems = new ParticipantAppointmentQuery
                                     {
                                         OnlyNotDistributed = filter.OnlyNotDistributed,
                                         Areas = filter.MainFilter.Areas,
                                         Governments = filter.MainFilter.Governments,
                                         PartisipantLimit = filter.PartisipantLimit,
                                         OnlyGiaAllowed = filter.OnlyGiaAllowed,
                                         ExamId = otherExam.ExamGlobalID,
                                         FormatCode = filter.ExamFormatCode
                                     }.Execute();
            // Duplicate ids collapse in the set, since only membership matters.
            var cache = new HashSet<Guid>(otherFormItems.Select(x => x.ItemId));

            // Where is deferred, so the check runs when the caller enumerates. For example, base
            // ids {A,B,C} and paired ids {B,C,D} yield B and C.
            return allItems.Where(Filter(cache));
        }

        public virtual Func<ParticipantAppointmentEntity, bool> Filter(HashSet<Guid> otherFormIds)
        {
            return x => otherFormIds.Contains(x.ItemId);
        }
    }

    public class ParticipantAppointmentProviderOnlyLingvoStandard : ParticipantAppointmentProviderVoiceMixed
    {
        public override Func<ParticipantAppointmentEntity, bool> Filter(HashSet<Guid> otherFormIds)
        {
            // Inverts the match, so the same sets yield only A: items that have no entry in the
            // paired exam.
            return x => !otherFormIds.Contains(x.ItemId);
        }
    }

    public class ParticipantAppointmentProviderOnlyLingvoVerbal : ParticipantAppointmentProviderOnlyLingvoStandard
    {
        protected override DatExams TryFindOtherFormExam(DatExams exam)
        {
            // Keeps the inverted filter but pairs with the written exam, returning items of the
            // filter's exam that have no written-exam entry.
            return exam.TryFindWrittenExam();
        }
    }
}
