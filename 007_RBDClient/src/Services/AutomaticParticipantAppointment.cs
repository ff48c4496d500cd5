/*
 * Assigns participants to PPE entries through repeated greedy passes. Each pass walks the PPE
 * array in order and gives every still-unassigned participant to the first open PPE that allows it
 * and whose conformance accepts it, then shuffles the participant array for the next pass. A pass
 * that places everyone is returned at once; otherwise the pass with the smallest total Overflow is
 * returned after all passes. The shuffle reorders the caller's participants array in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;
using RBD.Client.Components;

namespace RBD.Client.Services
{
    /// <summary>
    /// Служба автоматического распределения участника
    /// </summary>
    public class AutomaticParticipantAppointment : IAutomaticParticipantAppointment
    {
        /// <summary>
        /// Распределение участников  
        /// </summary>
        /// <param name="participants">Массив участников</param>
        /// <param name="ppe">Массив ппэ</param>
        /// <returns>Результат обработки </returns>
        public List<AutomaticConformancePPE> Execute(ParticipantAutomaticEntity[] participants, PPEAutomaticEntity[] ppe)
        {

            // Up to n squared passes run; for example, 4 participants allow 16 passes. With no
            // participants no pass runs, bestStep stays -1, and null is returned.
            long countSort = participants.Length*participants.Length;
            var result = new Dictionary<int, List<AutomaticConformancePPE>>();
            long countMinOverflow = int.MaxValue;
            int bestStep = -1;
            for (int i = 0; i < countSort; i++)
            {
                var autoPPE = new List<AutomaticConformancePPE>(ppe.Count());
                var appointParticipant = new List<ParticipantAutomaticEntity>(participants.Length);
                foreach (var operPPE in ppe)
                {

                    // A PPE with PPEAvalible of 0 gets no conformance entry, so it is absent from
                    // the returned list.
                    if (operPPE.PPEAvalible == 0)
                        continue;
                    var conformance = new AutomaticConformancePPE(operPPE);
                    foreach (var participant in participants)
                    {
                        //Не подходим по ППЭ
                        if (participant.AvaliblePPE != null && participant.AvaliblePPE.Length > 0 && !participant.AvaliblePPE.Contains(operPPE.PPEId))
                            continue;

                        //Уже распределен
                        if (appointParticipant.Contains(participant))
                            continue;
                        // A participant rejected here stays unassigned and may still be placed at
                        // a later PPE in the same pass.
                        if (conformance.CanAppoint(participant))
                        {
                            conformance.InsertAppoint(participant);
                            appointParticipant.Add(participant);
                        }
                    }
                    autoPPE.Add(conformance);

                }
                // Only a strictly smaller total replaces the best, so on equal totals the earlier
                // pass is kept.
                if (countMinOverflow > autoPPE.Sum(x => x.Overflow))
                {
                    countMinOverflow = autoPPE.Sum(x => x.Overflow);
                    bestStep = i;
                }
                result.Add(i, autoPPE);
                if (appointParticipant.Count == participants.Length)
                {
                    return autoPPE;
                }
                // Shuffling runs only after a pass that left someone out, so pass 0 uses the
                // caller's order.
                RandomOrderParticipant(participants);
                

            }
            Logger.GetLogger(GetType()).DebugFormat("Оптимальное распределение при осталось{0} шаг{1}", countMinOverflow, bestStep);
            return result.ContainsKey(bestStep) ? result[bestStep] : null;


        }

       
        /// <summary>
        /// Рандомный выбор участников
        /// </summary>
        /// <param name="array"></param>
        private void RandomOrderParticipant(ParticipantAutomaticEntity[] array)
        {
            Random rnd = new Random();

            int n = array.Length;
            while (n > 1)
            {
                n--;
                // Fisher–Yates: k is drawn from 0..n, so each position from the end down to 1 is
                // swapped with a random element not yet fixed; an array of 3 gets two swaps.
                int k = rnd.Next(n + 1);
                var value = array[k];
                array[k] = array[n];
                array[n] = value;
            }

        }
    }
}
