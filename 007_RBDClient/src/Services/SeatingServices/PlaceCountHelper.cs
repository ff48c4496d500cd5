/*
 * Works out how many work places a seating rate yields for a number of people.
 */
using System;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Services.SeatingServices
{
    public static class PlaceCountHelper
    {
        public static int GetWorkedPlaceCount(decimal placeRate, int people)
        {
            if (placeRate < 1m)
            {
                // Rates below one give one place, even when people is zero.
                return 1;
            }

            var workPlaceCount = PreparationAuditoryVolumePolicy.GetWorkPlaceCount(people);

            // With rate 2.5 and a policy minimum of 3, floor gives 2, so ceiling raises it to 3;
            // the result never exceeds people.
            var placeCount = Convert.ToInt32(Math.Floor(placeRate));
            if (placeCount < workPlaceCount)
            {
                placeCount = Convert.ToInt32(Math.Ceiling(placeRate));
            }

            if (people < placeCount)
            {
                placeCount = people;
            }

            return placeCount;
        }
    }
}
