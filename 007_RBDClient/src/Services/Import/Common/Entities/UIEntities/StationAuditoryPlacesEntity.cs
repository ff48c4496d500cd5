/*
 * Holds a station ID, an auditorium code and two place counts, plus a key built from the first
 * two.
 */
using System;



using TORNETOR.Client.Dto;



namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class StationAuditoryPlacesEntity

    {

        private AuditoriumSurrogateKey _auditoriumSurrogateKey;



        public Guid StationID

        {

            get;set;

        }



        public string AuditoriumCode

        {

            get;set;

        }



        public AuditoriumSurrogateKey AuditoriumSurrogateKey

        {

            get

            {

                // Built on first read and then cached, so StationID and AuditoriumCode must be set
                // beforehand; later changes to either do not alter the key returned.
                return _auditoriumSurrogateKey ?? (_auditoriumSurrogateKey = new AuditoriumSurrogateKey(StationID, AuditoriumCode));

            }

        }



        public int FactPlaces

        {

            get;set;

        }



        public int FactVerbalPlaces

        {

            get; set;

        }

    }

}
