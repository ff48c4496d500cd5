/*
 * Collects auditoriums and splits their places into two lists under one shared quota. Each added
 * auditorium's larger colour group fills WhitePlaces and the smaller fills BlackPlaces, until the
 * quota runs out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class PlacesGroup
    {
        readonly List<StationAuditoriumEntity> _auditoriums;

        /// <summary>
        /// Remaining quota, shared by every AddPlaces call across all auditoriums. Once it reaches
        /// zero, later places are skipped.
        /// </summary>
        private int _qwont;

        public PlacesGroup(int qwont)
        {
            _auditoriums = new List<StationAuditoriumEntity>();
            WhitePlaces = new List<PlaceEntity>();
            BlackPlaces = new List<PlaceEntity>();
            _qwont = qwont;
        }

        /// <summary>
        /// Counts every added auditorium's PlaceCount, including places skipped once the quota ran
        /// out.
        /// </summary>
        public int SummaryPlaces { get { return _auditoriums.Sum(x => x.PlaceCount); } }

        public void AddAuditorium(StationAuditoriumEntity auditorium)
        {
            _auditoriums.Add(auditorium);
            var red = auditorium.GetPlacesByColor(PlaceColor.Red).ToList();
            var green = auditorium.GetPlacesByColor(PlaceColor.Green).ToList();
            // On a tie, green goes to WhitePlaces. With a quota of 5, 3 red and 2 green, white
            // gets 3 red and black gets 2 green.
            if (red.Count() > green.Count())
            {
                AddPlaces(WhitePlaces, red);
                AddPlaces(BlackPlaces, green);
            }
            else
            {
                AddPlaces(WhitePlaces, green);
                AddPlaces(BlackPlaces, red);
            }
        }

        private void AddPlaces(List<PlaceEntity> storedPlaces, IList<PlaceEntity> places)
        {
            if (_qwont == 0) return;

            var count = places.Count();

            // Takes only what the quota allows, so the next call may get nothing.
            if (_qwont <= count)
            {
                storedPlaces.AddRange(places.Take(_qwont));
                _qwont = 0;
            }
            else
            {
                storedPlaces.AddRange(places);
                _qwont -= count;
            }
        }

        public List<PlaceEntity> WhitePlaces { get; set; }

        public List<PlaceEntity> BlackPlaces { get; set; }
    }
}
