/*
 * Describes one seat of an auditorium grid: its own id, the id of the auditorium that owns it, its
 * row and column position and a PlaceType. The class only stores these values and does not check
 * that the row and column fit the auditorium's size.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
    public class AuditotiumPlaceDto
    {
        private Guid _placesId;
        private Guid _auditoriumId;
        private int _row;
        private int _col;
        private PlaceType _placeType;

        public Guid PlacesId
        {
            get { return _placesId; }
            set { _placesId = value; }
        }

        public Guid AuditoriumId
        {
            get { return _auditoriumId; }
            set { _auditoriumId = value; }
        }

        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public int Col
        {
            get { return _col; }
            set { _col = value; }
        }

        public PlaceType PlaceType
        {
            get { return _placeType; }
            set { _placeType = value; }
        }
    }
}
