/*
 * Compares two place-minimizing solvers, MinimizePlacesAlternative and MinimizePlaces. It builds a
 * list of auditoriums with seat counts, asks both for the same required count through FindBest,
 * and prints both results one after the other on the console. RunTest repeats a fixed
 * six-auditorium case, and a second routine draws both the counts and the need at random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    class MinimizePlacesTest
    {
        public static void RunTest()
        {
            // The loop has no exit condition, so RunTest keeps running until the process is
            // stopped.
            while (true)
            {
                test13();
            }
        }

        private static void test()
        {
            var r = new Random();
            var list = new List<StationAuditoriumEntity>();
            for (int i = 0; i < 1 + r.Next(10); i++)
            {
                var a = new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 5 + r.Next(10) };
                list.Add(a);
            }

            // min is the smallest single auditorium and max is the total of all of them, so the
            // drawn need lies between min and max minus one.
            int min = list.OrderBy(x => x.PlaceCount).First().PlaceCount;
            int max = list.Sum(x => x.PlaceCount);

            // With a single auditorium of 7 places, min and max are both 7, r.Next(0) returns 0
            // and the need becomes 7.
            var randomcount = min + r.Next(max - min);

            Console.WriteLine(String.Join(", ", list.Select(x => x.PlaceCount.ToString()).ToArray()));
            Console.WriteLine("need={0}", randomcount);

            var am = new MinimizePlacesAlternative(list);
            var result = am.FindBest(randomcount);

            var r2 = new MinimizePlaces(list);
            var result2 = r2.FindBest(randomcount);

            Console.WriteLine(result);
            Console.WriteLine(result2);
        }

        private static void test13()
        {
            var r = new Random();
            var list = new List<StationAuditoriumEntity>
                        {
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 8 },
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 6 },
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 6 },
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 9 },
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 14 },
            new StationAuditoriumEntity(new StationEntity()) { AuditoriumId = Guid.NewGuid(), PlaceCount = 5 },

                        };
        
            // The need of 13 is checked against capacities 8, 6, 6, 9, 14 and 5, and both solvers
            // receive the same list instance.
            var randomcount = 13;

            var am = new MinimizePlacesAlternative(list);
            var result = am.FindBest(randomcount);

            var r2 = new MinimizePlaces(list);
            var result2 = r2.FindBest(randomcount);

            Console.WriteLine(result);
            Console.WriteLine(result2);
        }
    }
}
