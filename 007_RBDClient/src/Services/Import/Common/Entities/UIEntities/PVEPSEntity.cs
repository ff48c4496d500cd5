/*
 * Extends PEPSEntity with a single int Queue, which starts at 0 and is stored without checks.
 */
using System.Collections.Generic;




namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class PVEPSEntity : PEPSEntity

    {

        private int queue;



        public int Queue

        {

            get { return this.queue; }

            set { this.queue = value; }

        }

    }

}
