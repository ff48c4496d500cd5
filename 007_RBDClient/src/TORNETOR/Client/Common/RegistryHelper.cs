/*
 * Stores a connection string as the ConnectionString value under
 * HKEY_LOCAL_MACHINE\SOFTWARE\TORNETOR. One method reads it, one checks whether it exists and one
 * writes it. Each call reopens the key path from the root and keeps nothing between calls.
 */
using System;
using Microsoft.Win32;

namespace TORNETOR.Client.Common
{
    public class RegistryHelper
    {      

        /// <summary>
        /// Reads ConnectionString under LocalMachine\SOFTWARE\TORNETOR. Returns null when the
        /// TORNETOR key is absent.
        /// </summary>
        public static string ReadConnectionString()
        {           
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey("TORNETOR");
            return regKey == null ? null : regKey.GetValue(@"ConnectionString").ToString();
        }

        public static bool IsConnectionStringExists()
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey("TORNETOR");
            if(regKey == null)return false;
            // Returns true when the key exists and holds any ConnectionString value, including an
            // empty string.
            return regKey.GetValue(@"ConnectionString") != null;
        }

        public static void WriteConnectionString(string connectionString)
        {
            // Opens the key for writing. When it is absent, the code creates it through a writable
            // SOFTWARE handle and then reopens it, so SetValue receives a writable key.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey("TORNETOR", true);
            if(regKey == null)
            {
                Registry.LocalMachine.OpenSubKey(@"SOFTWARE", true).CreateSubKey("TORNETOR");
                regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE").OpenSubKey("TORNETOR", true);
            }            
            regKey.SetValue(@"ConnectionString", connectionString, RegistryValueKind.String);           
        }
    }
}
