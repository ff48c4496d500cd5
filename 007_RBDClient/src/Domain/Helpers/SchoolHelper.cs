/*
 * Returns a school's name from a static id-to-name dictionary that is reloaded from
 * RbdSchools.GetAllNames once it is older than ten minutes.
 */
using System;
using System.Collections.Generic;
using NHibernate.Linq;

namespace RBD.Client.Domain.Helpers
{
    public static class SchoolHelper
    {
        private static Dictionary<Guid, string>  _schoolNames;
        private static DateTime _loadTime = DateTime.MinValue;
        // время кеширования словаря 
        private static readonly TimeSpan CacheTime = TimeSpan.FromMinutes(10);
            
        public static string GetSchoolName(Guid schoolId)
        {       
            // кешируем словарь с именами школ с заранее заданным периодом выборки
            if (DateTime.Now.Subtract(_loadTime) > CacheTime)
            {
                _schoolNames = RbdSchools.GetAllNames();
                _loadTime = DateTime.Now;
            }

            // Because _loadTime starts at DateTime.MinValue, the first call always loads the
            // dictionary. An id missing from the dictionary yields an empty string.
            return _schoolNames.ContainsKey(schoolId) ? _schoolNames[schoolId] : string.Empty;
        }        
    }
}
