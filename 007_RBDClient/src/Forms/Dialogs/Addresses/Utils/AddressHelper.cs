/*
 * Loads the current region once, from the key code registered in the container, and keeps its
 * code, full name and shortened name for address formatting.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using System;
using System.Text.RegularExpressions;

namespace RBD.Client.Forms.Dialogs.Addresses.Utils
{
    internal static class AddressHelper
    {
        private static readonly List<int> RegionWithoutRegionName = new List<int> { 77, 78, 92      //Москва, Санкт-Петербург, Севастополь
        };

        public static int RegionCode { get; private set; }
        public static string RegionName { get; private set; }

        public static string RegionShortName { get; private set; }

        public static string GetRegionShortName(string fullRegionName)
        {
            // Keys are used as case-insensitive regex patterns and replaced in turn, so
            // "Московская область" becomes "Московская обл.".
            var shortTypes = new Dictionary<string, string> {
                {"Автономный округ", "АО"},
                {"Автономная область", "авт.обл."},
                {"Город", "г."},
                {"Область", "обл."},
                {"Республика", "респ."}
            };
            var regex = fullRegionName;
            foreach (var pair in shortTypes)
            {
                regex = Regex.Replace(regex, pair.Key, pair.Value, RegexOptions.IgnoreCase);
            }
            return regex;
        }

        /// <summary>
        /// Runs on first use of the class; if no region matches the code, RegionName and
        /// RegionShortName stay null.
        /// </summary>
        static AddressHelper()
        {
            RegionCode = Key.RegionCode;
            var region = RbdRegions.FindAll().FirstOrDefault(x => x.REGION == RegionCode);

            if (region != null)
            {
                RegionName = region.RegionName;
                RegionShortName = GetRegionShortName(RegionName);
            }
        }

        public static bool IncludeTownshipName(string ocato)
        {
            // Takes the hundreds digit of the code, e.g. "45123" → 123 → 1 → true; non-numeric
            // text throws FormatException.
            var temp = Convert.ToInt32(ocato) % 1000 / 100;
            return temp == 1 || temp == 2;
        }

        public static bool IncludeRegionName(int region)
        {
            return !RegionWithoutRegionName.Contains(region);
        }



        private static IKeyCode Key
        {
            // Resolves from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
