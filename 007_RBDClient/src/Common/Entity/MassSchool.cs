/*
 * Selectable school row for a bulk operation that carries its participants and counts of those
 * attached to each station, not attached, or not cancelable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RBD.Client.Domain;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class MassSchool : IChooseExtension
    {
        public List<RbdParticipants> Participants;

        public bool Choose { get; set; }
        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; }
        public string SchoolName { get; set; }

        public Dictionary<int, int> AtachedToStation { get; set; }

        public int NotAtachedToStation { get; set; }
        public int CantBeCanceled { get; set; }

        public string StationText
        {
            get
            {
                // Null or empty gives "". Otherwise "key (count)" pairs are joined with no
                // separator in the dictionary's enumeration order, e.g. {101:3, 205:1} gives "101
                // (3)205 (1)".
                if (AtachedToStation == null || AtachedToStation.Count == 0) return "";

                var sb = new StringBuilder();

                foreach (var keyValue in AtachedToStation)
                {
                    sb.Append(string.Format("{0} ({1})", keyValue.Key, keyValue.Value));
                }

                return sb.ToString();
            }
        }

    }
}
