/*
 * Computes region kit orders as five per participant plus a fixed 1000, divided by PackVolume2 and
 * rounded up. The common day uses the summed participant counts of the region data rows. The
 * reserve day uses the larger of that sum and 30% of the registered participants on the common
 * date.
 */
using System;
using System.Linq;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Domain.StuffOrder.Entities;

namespace RBD.Client.Forms.StuffOrder.Detail.RegionZakazAlgorithms
{
    class RegionZakazAlgorithmEge2 : IRegionZakazAlgorithm
    {
        public int GetRegionZakazCommonDayFormula(StuffOrderListEntity order)
        {
            var items = new StuffOrderRegionDataForCalcOrderQuery(order.ExamGlobalId).Execute();
            return (int)Math.Ceiling(((items.Sum(x => x.ParticipantCount) * 5.0M + 1000.0M) / order.PackVolume2));
        }

        public int GetRegionZakazRezervDayFormula(StuffOrderListEntity order)
        {
            var data = new StuffOrderRegionDataForCalcOrderQuery(order.ExamGlobalId).Execute();
            var participantCountOnCommonDate = new StuffOrderRegisteredParticipantCountOnCommonDate(order.ExamGlobalId).Execute();
            decimal rezervCoef = 0.3M;
            decimal requested = participantCountOnCommonDate * rezervCoef; 
            decimal val = Math.Max(data.Sum(x => x.ParticipantCount), requested);
            // Example: a sum of 100, 500 registered participants and volume 10 give
            // max(100,150)=150, then (750+1000)/10=175.
            return (int)Math.Ceiling((val * 5.0M + 1000.0M) / order.PackVolume2);
        }
    }
}
