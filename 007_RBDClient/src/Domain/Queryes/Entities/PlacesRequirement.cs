/*
 * Models how many places a request needs as an ordered list of parts, and subtracts a pool of
 * auditoriums from it. Minus gives auditoriums to each part in list order through
 * TrainingAuditoriumManager. It returns the parts that could not be seated, with the first unmet
 * part reduced by the places still available.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities {
    public class PlacesRequirement {
        public ReadOnlyCollection<PlacesRequirementEntity> NeedEntities { get; private set; }
        public PlacesRequirement(IList<PlacesRequirementEntity> needs) {
            // ReadOnlyCollection wraps the given list rather than copying it, so later changes to
            // that list show through here.
            NeedEntities = new ReadOnlyCollection<PlacesRequirementEntity>(needs);
        }

        public static PlacesRequirement CreateSingle(int qwont) {
            var x = new PlacesRequirementEntity(qwont);
            return new PlacesRequirement(new List<PlacesRequirementEntity> {x});
        }
        public static PlacesRequirement CreateDouble(int qwont) {
            return new PlacesRequirement(new List<PlacesRequirementEntity> {
                new PlacesRequirementEntity(qwont),
                new PlacesRequirementEntity(qwont)
            });
        }

        public int SummaryNeed { get { return NeedEntities.Sum(x => x.Qwont); } }

        public int AuditoriumRequired { get { return NeedEntities.Sum(x => x.AuditoriumRequired); } }

        public override string ToString() {
            // A requirement built by CreateDouble(15) prints as "15+15".
            return string.Join("+", NeedEntities.Select(x => x.Qwont.ToString()).ToArray());
        }

        public static PlacesRequirement Empty = new PlacesRequirement(new PlacesRequirementEntity[] { });

        public bool IsEmpty { get { return !NeedEntities.Any(); } }
        /// <summary>
        /// Works on copies of both lists, so this instance is left unchanged. A new manager is
        /// built for each part because the pool shrinks after every part is served.
        /// </summary>
        public PlacesRequirement Minus(IEnumerable<StationAuditoriumEntity> auditoriums) {
            var needs = NeedEntities.ToList();
            var auds = auditoriums.ToList();
            while (needs.Any()) {
                var need = needs.First();
                using (var taMgr = new TrainingAuditoriumManager(auds,ExamForm.Voice)) {
                    if (!taMgr.IsEnough(need.Qwont)) {
                        // A copy is reduced, so the source requirement keeps its Qwont.
                        var rest = new PlacesRequirementEntity(need.Qwont);
                        rest.Minus(taMgr.SummaryPlaces);
                        needs[0] = rest;
                        return new PlacesRequirement(needs);
                    }
                    var auditoriumSet = taMgr.GetAuditoriums(need.Qwont);
                    // Auditoriums given to this part leave the pool, so later parts cannot reuse
                    // them.
                    auds = auds.Except(auditoriumSet.Auditoriums).ToList();
                    needs.Remove(need);
                }
            }
            return PlacesRequirement.Empty;
        }
    }

    public class PlacesRequirementEntity {
        private const int DefaultAuditoriumVolume = 15;
        public int Qwont { get; private set; }

        public PlacesRequirementEntity(int qwont) {
            Qwont = qwont;
        }

        public void Minus(int qwont) {
            // Clamps at zero: Qwont 10 minus 25 gives 0, not -15.
            if (qwont > Qwont)
                Qwont = 0;
            else
                Qwont -= qwont;
        }

        /// <summary>
        /// The decimal cast avoids integer division: Qwont 31 gives 31/15 ≈ 2.07, which rounds up
        /// to 3 auditoriums of 15 places.
        /// </summary>
        public int AuditoriumRequired { get { return (int)Math.Ceiling((decimal)Qwont / DefaultAuditoriumVolume); } }
    }
}
