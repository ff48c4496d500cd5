/*
 * Data for voice-part auditorium group controls: one group always reports volume "1" and a soft
 * limit, the other takes all its values from the caller, and each comes with a ready Default
 * sample. The first is used through IAuditoriumGroupControl; the second starts with an empty
 * VoiceAuditoriums list so items can be added without a null check.
 */
using System.Collections.Generic;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities
{
    public class AuditoriumGroupSingletonControlEntity : IAuditoriumGroupControl
    {
        public string GroupName { get; set; }
        /// <summary>
        /// Has no setter, so every instance reports the same volume.
        /// </summary>
        public string AuditroiumGroupVolume => "1";
        public string VoiceAuditoriumsLabel { get; set; }

        public LimitPotencial LimitPotential => LimitPotencial.Soft;

        public AuditoriumGroupSingletonControlEntity()
        {
        }

        /// <summary>
        /// A single shared instance whose properties can be set, so a change to GroupName or the
        /// label is seen by every reader of Default.
        /// </summary>
        public static AuditoriumGroupSingletonControlEntity Default = new AuditoriumGroupSingletonControlEntity()
        {
            GroupName = "Группа №1",
            VoiceAuditoriumsLabel = "1003 (1)",
        };
    }

    public class AuditoriumSingletonControlEntity
    {
        public AuditoriumSingletonControlEntity()
        {
            VoiceAuditoriums = new List<VoiceAuditoriumControlEntity>();
        }
        public string GroupName { get; set; }
        public VoicePlaceTypes VoicePlaceType { get; private set; }
        public string AuditroiumGroupVolume { get; set; }
        public string VoiceAuditoriumsLabel { get; set; }
        public LimitPotencial LimitPotential { get; set; }
        public List<VoiceAuditoriumControlEntity> VoiceAuditoriums { get; set; }


        /// <summary>
        /// A shared sample AuditoriumGroupControlEntity listing two voice auditoriums; like the
        /// other Default, a change to it is seen by every caller.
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
                new VoiceAuditoriumControlEntity("1003",2),
                new VoiceAuditoriumControlEntity("1004",2)
            }
        };
    }
}
