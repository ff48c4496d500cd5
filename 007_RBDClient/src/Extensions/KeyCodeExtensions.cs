using System;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components.Version;
using RBD.Client.Interfaces;
using RBD.Client.Services;
using RBD.Common.Attributes;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Extensions
{
	public static class KeyCodeExtensions
	{
		public static string VersionFullName(this IKeyCode key)
		{
            // A null key gives an empty licence name; IsValnoren is checked before IsMoyo, so it wins
            // when both are set.
            var licenseName = key != null
                    ? key.IsValnoren
                    ? "РЦОИ"
                    : key.IsMoyo
                        ? "МСУ"
                        : "ОО"
                    : string.Empty;
			// Trim drops the trailing spaces left when the last two parts are empty. The user is
			// resolved even for a null key.
			return string.Format("Пользователь: {0}  Версия: {1}  {2} {3}",
				UserPrincipal().User.UserName,
				VersionHelper.ApplicationVersion(),
				licenseName,
				GetExtendedName(key)).Trim();
		}

		private static string GetExtendedName(IKeyCode key)
		{
			return string.Empty;
		}

        /// <summary>
        /// The key must not be null; it is dereferenced directly.
        /// </summary>
        public static DistribType GetDistribTypeByLicense(this IKeyCode key)
        {
            return GiaService.GetDistribTypeByLicense(key.RegionCode, key.GiaLicense);
        }

        /// <summary>
        /// Регион распределения с рассадкой для устной части: признак ключа
        /// (TORNETOR.Client.Dto.Extensions.KeyCodeExtensions.IsVoiceSeating). Not an extension here, so
        /// files that import both namespaces call the key's extension without ambiguity.
        /// </summary>
        public static bool IsVoiceSeating(IKeyCode key)
        {
            return TORNETOR.Client.Dto.Extensions.KeyCodeExtensions.IsVoiceSeating(key);
        }

        /// <summary>
        /// Действие над ключом, как Do над последовательностью (RBD.MonadicExtensions): без ключа
        /// (null) не выполняется.
        /// </summary>
        public static void Do(this IKeyCode key, Action<IKeyCode> action)
        {
            if (key != null)
                action(key);
        }

        public static bool IsGiaDistrib(this IKeyCode key)
        {
            return GetDistribTypeByLicense(key).HasAttribute<Gia9Attribute>();
        }
    
        private static IUserPrincipal UserPrincipal()
        {
            return WinsdorContainer.GetContainer.Resolve<IUserPrincipal>();
        }
	}
}
