/*
 * A seat in a training auditorium, holding a place id and a row and column position, tied to the
 * auditorium given to the constructor. It also derives a colour from that position.
 */
using System;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class PlaceEntity
    {
        private Guid _placeId;
        private int _row;
        private int _col;
        private StationAuditoriumEntity _auditorium;

        public PlaceEntity(StationAuditoriumEntity auditorium)
        {
            Auditorium = auditorium;
        }

        public Guid PlaceId
        {
            get { return _placeId; }
            set { _placeId = value; }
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

        public StationAuditoriumEntity Auditorium
        {
            get { return _auditorium; }
            private set { _auditorium = value; }
        }

        /// <summary>
        /// Checkerboard colour: (Row + Col) % 2 gives 0 and 1 in turn on neighbouring seats. For
        /// example, row 2 col 3 gives 1 and row 2 col 4 gives 0. An odd negative sum would give -1.
        /// </summary>
        public PlaceColor Color
        {
            get { return (PlaceColor) ((Row + Col)%2); }
        }
    }
}
