/*
 * Groups the boolean import switches shared by rule sets. YORules inherits all six and adds three
 * more, covering changed codes and deletions that involve participants.
 */
using System;

namespace RBD.Client.Services.Import.Profiles
{
    [Serializable]
    public class MainRules
    {
        public bool ImportAll { get; set; }

        public bool ImportNew { get; set; }

        public bool ImportDeleted { get; set; }

        public bool ImportIncorrected { get; set; }

        public bool ImportCritical { get; set; }

        public bool ImportObsolete { get; set; }
    }

    [Serializable]
    public class YORules : MainRules
    {
        public bool ImportWithCodeChanged { get; set; }

        public bool ImportDeletedWithParticipants { get; set; }

        public bool ImportDeletedWithSeatedParticipants { get; set; }


    }
}
