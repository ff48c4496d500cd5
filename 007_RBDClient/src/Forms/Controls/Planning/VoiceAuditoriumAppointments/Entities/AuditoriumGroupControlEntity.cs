/*
 * Holds the display values for one auditorium group: its name, the written, preparation and voice
 * auditorium codes as label strings, a volume text, a limit value and a list of voice auditorium
 * entries. Default supplies one filled-in sample group, while the constructor starts other
 * instances with an empty voice auditorium list.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities
{
    using System.Collections.Generic;
    using RBD.Common.Enums;

    public class AuditoriumGroupControlEntity : IAuditoriumGroupControl
    {
        #region Class Variables (1)

        /// <summary>
        /// One static instance shared by every reader, so any change to its properties or list is
        /// seen everywhere Default is used.
        /// </summary>
        public static AuditoriumGroupControlEntity Default = new AuditoriumGroupControlEntity()
            {
                GroupName = "Группа №1",
                WrittenAuditoriumCode = "1001 (15)",
                PreparationAuditoriumCode = "1002 (18)",
                VoiceAuditoriumsLabel = "1003 1004 (16)",
                AuditroiumGroupVolume = "15",
                VoiceAuditoriums = new List<VoiceAuditoriumControlEntity>()
                    {
                        new VoiceAuditoriumControlEntity("1003", 2),
                        new VoiceAuditoriumControlEntity("1004", 2)
                    }
            };

        #endregion Class Variables

        #region Constructors (1)

        public AuditoriumGroupControlEntity()
        {
            // A new instance gets an empty, non-null list until the setter replaces it.
            VoiceAuditoriums = new List<VoiceAuditoriumControlEntity>();
        }

        #endregion Constructors

        #region Properties (7)

        public string AuditroiumGroupVolume { get; set; }

        public string GroupName { get; set; }

        public LimitPotencial LimitPotential { get; set; }

        public string PreparationAuditoriumCode { get; set; }

        public string VoiceAuditoriumsLabel { get; set; }

        public List<VoiceAuditoriumControlEntity> VoiceAuditoriums { get; set; }

        public string WrittenAuditoriumCode { get; set; }

        #endregion Properties
    }
}
