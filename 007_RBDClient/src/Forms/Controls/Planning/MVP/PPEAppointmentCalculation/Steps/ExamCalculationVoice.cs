/*
 * Computes, for each exam, how many extra verbal-preparation, written and verbal places are still
 * needed once the stations' pooled capacity is used up. Station volumes are summed once per
 * distinct station. Each exam's participant count, less the reserved capacity of its own stations,
 * is then drawn from those running totals in the order of ExamsParticipantCounts, so earlier exams
 * use shared capacity first. Results are appended to Result after PrepareResult is called.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RBD.Client.Domain.Queryes;
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation.Steps
{
    public class ExamCalculationVoice : ExamCalculation
    {
        /// <summary>
        /// Записан на голосовую
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Не пойман компилятором.")]
        public override List<ExamCalculationTotals> Execute()
        {
            PrepareResult();

            int verbal = 0, verbalPrep = 0, written = 0;

            // Grouping by StationID and taking the first row per id counts each station's volumes
            // once, even when it appears in Stations several times.
            foreach (var stationId in Stations.GroupBy(x=>x.StationID).Select(x=>x.Key))
            {
                var curStation = Stations.First(x => x.StationID == stationId);

                verbal += curStation.VerbalVolume;
                verbalPrep += curStation.PreparationVerbalVolume;
                written += curStation.WrittenVolume;
            }

            foreach (var participantCount in ExamsParticipantCounts)
            {
                int verbalCount = participantCount.ParticipantCount;
                int writtenCount = participantCount.ParticipantCount;

                // Reserved capacity of this exam's stations is removed both from the exam's demand
                // and from the shared pools.
                int audReserv = Stations.Where(x => x.ExamGlobalID == participantCount.ExamGlobalID).Sum(x => x.MaxCount);
                int prepAudReserv = Stations.Where(x => x.ExamGlobalID == participantCount.ExamGlobalID).Sum(x => x.MaxCountPrepare);

                verbalCount = verbalCount - audReserv;
                writtenCount = writtenCount - prepAudReserv;

                verbal -= audReserv;
                verbalPrep -= prepAudReserv;
                written -= prepAudReserv;

                // When a pool falls short, the shortfall is reported and the pool is set to zero.
                // Otherwise the demand is deducted and zero is reported. The written and verbal
                // blocks below follow the same pattern.
                if (verbalPrep - writtenCount < 0)
                {
                    Result.Add(ExamCalculationTotals.CreateVerbalPrepareResult(participantCount.ExamGlobalID, Math.Abs(verbalPrep - writtenCount)));
                    verbalPrep = 0;
                }
                else
                {
                    verbalPrep -= writtenCount;
                    Result.Add(ExamCalculationTotals.CreateVerbalPrepareResult(participantCount.ExamGlobalID, 0)); 
                }

                if (written - writtenCount < 0)
                {
                    Result.Add(ExamCalculationTotals.CreateWrittenResult(participantCount.ExamGlobalID, Math.Abs(written - writtenCount)));
                    written = 0;
                }
                else
                {
                    Result.Add(ExamCalculationTotals.CreateWrittenResult(participantCount.ExamGlobalID, 0));
                    written -= writtenCount;
                }

                if (verbal - verbalCount < 0)
                {
                    var amount = Math.Abs(verbal - verbalCount);
                    var voiceCount = PreparationAuditoryVolumePolicy.GetVoiceQueueCount(LimitAuditoriumsOnly);
                    // Ceiling division turns missing verbal places into a number of voice queues:
                    // with amount 7 and voiceCount 3, 7 % 3 is 1, so 7 / 3 + 1 gives 3.
                    var count = (amount % voiceCount) > 0 ? (amount / voiceCount) + 1 : (amount / voiceCount);

                    Result.Add(ExamCalculationTotals.CreateVerbalResult(participantCount.ExamGlobalID, count));
                    verbal = 0;
                }
                else
                {
                    Result.Add(ExamCalculationTotals.CreateVerbalResult(participantCount.ExamGlobalID, 0));
                    verbal -= verbalCount;
                }
            }
            // Entries come in threes per exam: preparation, written, then verbal.
            return Result;
        }
    }
}
