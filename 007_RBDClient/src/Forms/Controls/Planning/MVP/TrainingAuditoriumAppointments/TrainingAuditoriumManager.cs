/*
 * Keeps its own copy of the candidate auditoriums and picks a subset that seats a required number
 * of people, passing the work to one of several search classes chosen by calculation type.
 * GetAuditoriumsSilent always uses the auditorium-minimizing search. When that search throws
 * NotEnoughException, it returns every auditorium instead.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class TrainingAuditoriumManager : System.IDisposable {
        List<StationAuditoriumEntity> _auditoriums;

        public TrainingAuditoriumManager(IEnumerable<StationAuditoriumEntity> auditoriums) {
            // Copies the sequence, so later changes to the caller's collection don't reach this
            // list.
            _auditoriums = new List<StationAuditoriumEntity>(auditoriums);
        }

        /// <summary>
        /// Вернет список задействованных аудиторий
        /// </summary>
        public AuditoriumSet GetAuditoriumsSilent(int needPlaces) {
            try {
                return GetAuditoriums(needPlaces, AuditoriumCalcType.MinimizeAuditorium);
            } catch (NotEnoughException) {
                // Fallback when there is not enough capacity: the set holds all auditoriums.
                return new AuditoriumSet(_auditoriums);
            }
        }

        public AuditoriumSet GetAuditoriums(int needPlaces, AuditoriumCalcType auditoriumCalcType) {
            // With no auditoriums, no search runs and the shared empty set is returned.
            if (!_auditoriums.Any()) return AuditoriumSet.Empty;
            switch (auditoriumCalcType) {
                case AuditoriumCalcType.MinimizeAuditorium:
                    // The search depends on the count: 11 or more auditoriums use
                    // MinimizeAuditoriums, 10 or fewer use MinimizeAuditoriumsAlternative.
                    return _auditoriums.Count() > 10 
                        ? new MinimizeAuditoriums(_auditoriums).FindBest(needPlaces) 
                        : new MinimizeAuditoriumsAlternative(_auditoriums).FindBest(needPlaces);
                case AuditoriumCalcType.MinimizePlaces:
                    return new MinimizePlacesAlternative(_auditoriums).FindBest(needPlaces);
                default:
                    // Any other enum value throws.
                    throw new System.ApplicationException("Нет нужного алгоритма");
            }
        }

        public void Dispose() {
            _auditoriums = null;
        }
    }
}
