/*
 * Computes region kit orders as two per participant plus a fixed 300, divided by PackVolume2 and
 * rounded up. The common day uses the summed participant counts of the region data rows. The
 * reserve day uses the larger of that sum and the distributed participant count on the common date
 * times a coefficient.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    class RegionZakazAlgorithmOge : IRegionZakazAlgorithm
    {
        public int GetRegionZakazCommonDayFormula(StuffOrderListEntity order)
        {
            var items = new StuffOrderRegionDataForCalcOrderQuery(order.ExamGlobalId).Execute();
            return (int)Math.Ceiling(((items.Sum(x => x.ParticipantCount) * 2.0M + 300.0M) / order.PackVolume2));
        }

        public int GetRegionZakazRezervDayFormula(StuffOrderListEntity order)
        {
            var data = new StuffOrderRegionDataForCalcOrderQuery(order.ExamGlobalId).Execute();
            var participantCountOnCommonDate = new StuffOrderDistributedParticipantCountOnCommonDate(order.ExamGlobalId).Execute();
            var examSubject = DatExams.Find(order.ExamGlobalId);
            decimal rezervCoef = 0;
            // The coefficient is 0.2 for a first-day non-language subject and 0.3 for a first-day
            // language subject. It is 0.07 and 0.1 for the same cases on other days. The four
            // branches cover every combination.
            if (examSubject.IsFirstDayInWaveAndExamType() && !examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.2M;
            else if (examSubject.IsFirstDayInWaveAndExamType() && examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.3M;
            else if (!examSubject.IsFirstDayInWaveAndExamType() && !examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.07M;
            else if (!examSubject.IsFirstDayInWaveAndExamType() && examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.1M;
            decimal requested = participantCountOnCommonDate * rezervCoef;
            decimal val = Math.Max(data.Sum(x => x.ParticipantCount), requested);
            // Example: a sum of 400 and 1000 distributed participants at 0.3 give
            // max(400,300)=400; with volume 20 that is (800+300)/20=55.
            return (int)Math.Ceiling((val * 2.0M + 300.0M) / order.PackVolume2);
        }
    }
}
