/*
 * Turns a region code into a licence string and back again. For a region's EGE licence, the region
 * number is put into a fixed template, hashed by CryptoService.GetMd5Hash and lowercased. Two app
 * types use fixed words, and every other type uses its enum name. Validation and type detection
 * both rebuild the expected value with GetLicenseValue and compare it with the given string.
 */
using System;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services
{
	public static class GiaService
	{
		/// <summary>
		/// Пароль
		/// </summary>
		private const string SecretGiaTemplate = "SECRET_TEMPLATE_{0}";
		private const string AppUege2015Word = "AppUege2015";
		private const string Gia9SelvotorApp2016Word = "Gia9SelvotorApp2016";

		/// <summary>
		/// Валидация Гиа лицензии
		/// </summary>
		/// <param name="license">Прововяемвя лицензия</param>
		/// <returns></returns>
		public static bool ValidateGiaLicense(int region, string license)
		{
			if (string.IsNullOrEmpty(license)) return false;
			// The expected value is already lowercase, so lowering the input makes this exact
			// comparison ignore case. Only the EGE type is checked, so a fixed word such as the
			// UEGE one returns false.
			return GetLicenseValue(region, DistribType.DistribNumberEge) == license.ToLower();
		}

		public static DistribType GetDistribTypeByLicense(IKeyCode key)
		{
			return GetDistribTypeByLicense(key.RegionCode, key.GiaLicense);
		}

		/// <summary>
		/// The checks run in this order: empty gives demo, then the two fixed words, then any enum
		/// name, and the region hash comes last. Anything else gives None.
		/// </summary>
		public static DistribType GetDistribTypeByLicense(int region, string license)
		{
			string distribNumber;
			if (string.IsNullOrEmpty(license)) return DistribType.DistribNumberDemo;
			if (string.Equals(AppUege2015Word, license, StringComparison.CurrentCultureIgnoreCase))
			{
				return DistribType.UEGE2015;
			}
			if (string.Equals(Gia9SelvotorApp2016Word, license, StringComparison.CurrentCultureIgnoreCase))
			{
				return DistribType.Gia9SelvoTor2016;
			}
			// The Any check matches names while ignoring case, so the parse below cannot fail. For
			// example, "none" yields DistribType.None.
			if (Enum.GetNames(typeof(DistribType)).Any(x => string.Equals(x, license, StringComparison.CurrentCultureIgnoreCase)))
			{
				return (DistribType)Enum.Parse(typeof(DistribType), license, true);
			}
			distribNumber = GetLicenseValue(region, DistribType.DistribNumberEge);
			if (string.Equals(distribNumber, license, StringComparison.CurrentCultureIgnoreCase))
			{
				return DistribType.DistribNumberEge;
			}
			return DistribType.None;
		}

		/// <summary>
		/// Генерация ГИА-лицензии
		/// </summary>
		/// <param name="region">Регион</param>
		/// <returns>ГИА лицензия района</returns>
		public static GiaLicense GenerateLicense(int region)
		{
			return GenerateLicense(region, DistribType.DistribNumberEge);
		}

		private static string GetLicenseValueWithTemplate(int region, string secretTemplate)
		{
			string s = string.Format(secretTemplate, region);
			return CryptoService.GetMd5Hash(s).ToLower();
		}

		public static string GetLicenseValue(int region, DistribType distribType)
		{
			switch (distribType)
			{
				case DistribType.DistribNumberEge:
					return GetLicenseValueWithTemplate(region, SecretGiaTemplate);
				case DistribType.UEGE2015: 
					return AppUege2015Word;
				case DistribType.Gia9SelvoTor2016:
					return Gia9SelvotorApp2016Word;
			}
			// Other types fall back to their enum name, which GetDistribTypeByLicense maps back
			// through its enum-name check.
			return distribType.ToString();
		}

		public static GiaLicense GenerateLicense(int region, DistribType distribType)
		{
			string license = GetLicenseValue(region, distribType);
			return new GiaLicense(license, region);
		}

		/// <summary>
		/// Валидация Гиа лицензии
		/// </summary>
		/// <param name="license">Проверяемая лицензия</param>
		/// <returns></returns>
		public static bool ValidateGiaLicense(GiaLicense license)
		{
			if (Key == null)
			{
				throw new ApplicationException("Ключ не загружен");
			}
			return ValidateGiaLicense(Key.RegionCode, license.License);
		}

		/// <summary>
		/// Генерация ГИА-лицензии
		/// </summary>
		/// <returns>ГИА лицензия района</returns>
		public static GiaLicense GenerateLicense()
		{
			return GenerateLicense(Key.RegionCode);
		}

		/// <summary>
		/// The key is not cached: each read calls Resolve, so both parameterless methods use
		/// whatever IKeyCode the container gives at call time.
		/// </summary>
		private static IKeyCode Key
		{
			get
			{
				return RBD.WinsdorContainer.GetContainer.Resolve<IKeyCode>();
			}
		}
	}
}
