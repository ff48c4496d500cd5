/*
 * Plain row of station data with a Choose flag, holding the station's id, codes and name, with no
 * logic of its own.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class StationsDictionaryEntry
    {
        public Guid Id {get; set;}
        public bool Choose { get; set; }
        public int StationCode { get; set; }
        public string StationName { get; set; }
        public int AreaCode { get; set; }
        public int GovernmentCode { get; set; }
    }
}
