/*
 * Hands out successive groups of auditoriums from one shared pool and removes each group it
 * returns, so later calls never see it again. The pool is filled from the input in auditorium-code
 * order. Each GetNext call filters the remaining pool and tries the finders in a fixed order. The
 * first finder that yields anything wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    public class VoiceGroupShaper
    {
        /// <summary>
        /// Protected so a subclass can put auditoriums back into the pool after trimming a group.
        /// </summary>
        protected readonly HashSet<StationAuditoriumEntity> Auditoriums;
        private readonly IAuditoriumVoieGroupSelector[] _selectors;

        public VoiceGroupShaper(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            Auditoriums = new HashSet<StationAuditoriumEntity>(auditoriums.OrderBy(x => x.AuditoriumCode));
            // The order matters: GetNext takes the first finder with a non-empty result and never
            // reaches the later ones.
            _selectors = new IAuditoriumVoieGroupSelector[]
                             {
                                 new AuditoriumVoiceDoublePlacesFinder(),
                                 new AuditoriumVoiceQuatroGroupFinder(),
                                 new AuditoriumVoiceBigGroupFinder(),
                                 new AuditoriumVoiceOneAntThreePlacesFinder(),
                                 new AuditoriumVoiceSmallRemainingPlacesFinder(),
                             };
        }

        public IEnumerable<StationAuditoriumEntity> GetNext()
        {
            return GetNext(x => true);
        }

        public IEnumerable<StationAuditoriumEntity> GetNext(LimitPotencial limitPotencial)
        {
            return GetNext(x => x.LimitPotencial == limitPotencial);
        } 

        public IEnumerable<StationAuditoriumEntity> GetNext(Func<StationAuditoriumEntity, bool> filter)
        {
            var aud = Auditoriums.Where(filter).ToArray();
            foreach (var selector in _selectors)
            {
                // Materialised once so that Any and ExceptWith work on the same result without
                // running Find again.
                var s = selector.Find(aud).ToArray();
                if (s.Any())
                {
                    Auditoriums.ExceptWith(s);
                    return s;
                }
            }
            // When no finder yields a group, the pool is left unchanged.
            return new StationAuditoriumEntity[0];
        }
    }
}
