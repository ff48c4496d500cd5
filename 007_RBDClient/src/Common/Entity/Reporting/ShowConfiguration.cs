using System;
namespace RBD.Client.Common.Entity.Reporting {
    [Flags]
    public enum ShowConfiguration {
        /// <summary>
        /// There is no 0 member, so an unset value matches no named configuration.
        /// </summary>
        Standart = 1,
        Verbal = 2,
        CommonAndVerbal = Standart | Verbal,
        /// <summary>
        /// Смешанный вид экзамена
        /// </summary>
        Mix = 32,
        /// <summary>
        /// UseVoiceData is 64 and is separate from Verbal; it is not part of AllForms.
        /// </summary>
        UseVoiceData = 64, // связь с показом вкладки Устная

        /// <summary>
        /// AllForms = 1|2|32 = 35, which leaves out UseVoiceData.
        /// </summary>
        AllForms = Standart | Verbal | Mix,
    }
}
