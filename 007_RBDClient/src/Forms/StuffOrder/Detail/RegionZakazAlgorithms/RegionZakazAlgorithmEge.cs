/*
 * Computes a region's kit order for an exam. The common-day figure adds up per-station needs and
 * reserves, adds a share for the stationless row, and then adds a regional reserve. The
 * reserve-day figure scales the distributed participant count on the common date by a coefficient.
 * That coefficient depends on whether the exam is the first day in its wave, on the technology
 * code, and on whether the subject is a language.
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
    class RegionZakazAlgorithmEge : IRegionZakazAlgorithm
    {
        public int GetRegionZakazCommonDayFormula(StuffOrderListEntity order)
        {
            var items = new StuffOrderRegionDataForCalcOrderQuery(order.ExamGlobalId).Execute();
            // A station with no auditoriums counts as having one, so the average never divides by
            // zero. When there are fewer participants than auditoriums, the need equals the
            // participant count. Example: 50 participants, 3 auditoriums and PackVolume2 5 give an
            // average of ceil(50/3)=17 and a per-auditorium need of ceil(17/5)+1=5. The station
            // need is then 5*3=15, with a reserve of max(15,3)=15.
            var data =
                items
                    .Where(x => x.StationId != null)
                    .Select(x => new
                                     {
                                         AuditoriumCount = Math.Max(x.GetAuditoriumCount(order.TechnologyCode), 1),
                                         x.ParticipantCount
                                     })
                    .Select(x => new
                                     {
                                         ParticipantInAuditroiumAvg =
                (int)Math.Ceiling((decimal)x.ParticipantCount / (decimal)x.AuditoriumCount),
                                         x.AuditoriumCount,
                                         x.ParticipantCount
                                     })
                    .Select(x => new
                                     {
                                         PotrebnostAuditorii =
                (int)Math.Ceiling((decimal)x.ParticipantInAuditroiumAvg / (decimal)order.PackVolume2) + 1,
                                         x.AuditoriumCount,
                                         x.ParticipantCount
                                     })
                    .Select(x => new
                                     {
                                         PotrebnostPpe = x.ParticipantCount < x.AuditoriumCount ? x.ParticipantCount : x.PotrebnostAuditorii * x.AuditoriumCount,
                                         x.AuditoriumCount
                                     })
                    .Select(x => new
                                     {
                                         x.PotrebnostPpe,
                                         RezervPpe = Math.Max(x.PotrebnostPpe, 3)
                                     });
            // Each station contributes its need plus its reserve, which is 30 in the example
            // above.
            var sumkits = data.Sum(x => x.PotrebnostPpe + x.RezervPpe);
            var c3part = 0;
            // Only the first row without a station is priced separately. Its packs at PackVolume2
            // each are multiplied by 3.5 and rounded up: 12 participants with volume 5 give
            // ceil(3*3.5)=11.
            var item2 = items.FirstOrDefault(x => x.StationId == null);
            if (item2 != null)
            {
                c3part = (int)Math.Ceiling((((int)Math.Ceiling((decimal)item2.ParticipantCount / (decimal)order.PackVolume2)) * 3.5));
            }

            // The regional reserve is 20% of the total, rounded up and never below 60. A total of
            // 41 gives ceil(8.2)=9, so 60 is used.
            var rezervkits = Math.Max((int)Math.Ceiling((sumkits + c3part) * 0.2), 60);

            var val = sumkits + c3part + rezervkits;

            return val;
        }

        public int GetRegionZakazRezervDayFormula(StuffOrderListEntity order)
        {
            var participantCountOnCommonDate = new StuffOrderDistributedParticipantCountOnCommonDate(order.ExamGlobalId).Execute();
            var examSubject = DatExams.Find(order.ExamGlobalId);
            decimal rezervCoef = 0;
            // The branches pair first day or not with either technology 7 for a non-language
            // subject, or technology 8 or 10 or any language subject. A case that matches none
            // keeps the coefficient at 0, which yields exactly 60. Example: 1000 participants at
            // 0.2 request 200; 70% of that is 140, the reserve is max(ceil(28),60)=60, and the
            // result is 200.
            if (examSubject.IsFirstDayInWaveAndExamType() && order.TechnologyCode == 7  && !examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.2M;
            else if (examSubject.IsFirstDayInWaveAndExamType() && (new[] { 8, 10 }.Contains(order.TechnologyCode) || examSubject.SubjectCode.IsLingvo()))
                rezervCoef = 0.3M;
            else if (!examSubject.IsFirstDayInWaveAndExamType() && order.TechnologyCode == 7 && !examSubject.SubjectCode.IsLingvo())
                rezervCoef = 0.07M;
            else if (!examSubject.IsFirstDayInWaveAndExamType() && (new[] { 8, 10 }.Contains(order.TechnologyCode) || examSubject.SubjectCode.IsLingvo()))
                rezervCoef = 0.1M;
            var requested = participantCountOnCommonDate * rezervCoef;
            var rezervParts = Math.Max(
                (int)Math.Ceiling((requested * 0.7M) * 0.2M),
                60);
            return (int)Math.Ceiling((requested * 0.7M) + rezervParts);
        }
    }
}
