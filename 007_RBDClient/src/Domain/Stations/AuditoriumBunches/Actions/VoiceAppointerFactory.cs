/*
 * Chooses the voice appointment action for a set of bunches from the written exam ids reserved by
 * their appointments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public static class VoiceAppointerFactory
    {
        public static IAuditoriumBunchAction GetAppointMethod(IEnumerable<AuditoriumBunchBase> bunches)
        {
            // Ids are gathered across all bunches, so ids 5, 5 give one distinct value and
            // VoiceAppointerChooseMethod, while 5, 7 give VoiceAdvancedSingleAppointer; no bunches
            // also yield VoiceAppointerChooseMethod.
            if (GetBunchesExamIds(bunches).Distinct().Count() > 1)
                return new VoiceAdvancedSingleAppointer();
            else
                return new VoiceAppointerChooseMethod();
        }

        private static IEnumerable<int> GetBunchesExamIds(IEnumerable<AuditoriumBunchBase> bunches)
        {
            foreach (AuditoriumBunchBase bunch in bunches)
            {
                int[] arr = bunch.ReservedExamIds;

                for (int i = 0; i < arr.Length; i++)
                {
                    int j = arr[i];
                    yield return j;
                }
            }
        }
    }
}
