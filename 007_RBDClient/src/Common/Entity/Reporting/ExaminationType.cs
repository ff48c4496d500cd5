using System;
using System.ComponentModel;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Other is 0, so HasFlag(Other) is always true; check it with equality.
    /// </summary>
    [Flags]
	public enum ExaminationType {
        [Description("Другое")]
        Other = 0,
        /// <summary>
        /// ГВЭ 9
        /// </summary>
        [Description("ГВЭ 9")]
        Gve9 = 1,
		/// <summary>
		/// ГВЭ 11
		/// </summary>
        [Description("ГВЭ 11")]
        Gve11 = 2,
		/// <summary>
		/// ЕГЭ письменно
		/// </summary>
        [Description("ЕГЭ письменно")]
        EgeWritten = 4,
		/// <summary>
		/// ЕГЭ устно
		/// </summary>
        [Description("ЕГЭ устно")]
        EgeVerbal = 8,
		/// <summary>
		/// ОГЭ
		/// </summary>
        [Description("ОГЭ")]
        Oge = 16,
		/// <summary>
		/// МЦКО устно
		/// </summary>
        [Description("МЦКО устно")]
        SelvotorVerbal = 32,
		/// <summary>
		/// МЦКО письменно
		/// </summary>
        [Description("МЦКО письменно")]
        SelvotorWrittten = 64,
		/// <summary>
		/// МЦКО смешанно
		/// </summary>
        [Description("МЦКО смешанно")]
        SelvotorMix = 128,

        /// <summary>
        /// SelvotorMix is in both Verbal and Written, so a mixed exam matches both groups.
        /// </summary>
        Verbal = EgeVerbal | SelvotorVerbal | SelvotorMix,
        Written = (EgeWritten | Oge | SelvotorMix | SelvotorWrittten),
        GveAll = Gve9 | Gve11,
        EgeAll = EgeWritten | EgeVerbal,
        SelvotorAll = SelvotorVerbal | SelvotorWrittten | SelvotorMix,
        /// <summary>
        /// All9 = 1+16+32+64+128 = 241.
        /// </summary>
        All9 = Gve9 | Oge | SelvotorVerbal | SelvotorWrittten | SelvotorMix,
        /// <summary>
        /// All11 = 2+4+8 = 14.
        /// </summary>
        All11 = Gve11 | EgeAll,
        /// <summary>
        /// All = 241|14 = 255, which is every single flag.
        /// </summary>
        All = All9 | All11
	}
}
