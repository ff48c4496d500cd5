/*
 * Plain serializable record for one token container: its provider, container name, region and
 * station codes, PFX bytes and registration number.
 */
using System;

namespace Evvetia.Crypto.Rsa.Entities
{
    [Serializable]
    public class OgeTokenContainer
    {
        /// <summary>
        /// Title has no storage of its own and always returns the current RegNumber, so it is null
        /// until RegNumber is set.
        /// </summary>
        public string Title => this.RegNumber;

        public string Provider { get; set; }

        public string Container { get; set; }

        public int RegionCode { get; set; }

        public int StationCode { get; set; }

        public byte[] Pfx { get; set; }

        public string RegNumber { get; set; }
    }
}
