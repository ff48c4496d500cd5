/*
 * Queries and changes Windows print jobs through WMI, and gathers a snapshot of the local
 * machine's hardware, operating system, screen and network. Print jobs are found either by exact
 * document name or by printer name as the prefix of the job's Name, with input escaped so quotes,
 * backslashes and LIKE wildcards match literally. The static methods share no state, and each call
 * creates its own WMI objects. Failures come back as return values: an Error mask, false or null,
 * and the cancel, clear and computer-info paths log the exception.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using RBD.Client.Components;
using System.Windows.Forms;

namespace RBD.Client.Services.PrintingServices
{
    public class WmiService
    {
        /// <summary>
        /// Backslashes are doubled before quotes are escaped, because the reverse order would
        /// double the backslash just added in front of each quote; for example O'Neil\x becomes
        /// O\'Neil\\x. A null input stays null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Escapes a value for use inside a WQL LIKE pattern so its wildcard characters match literally.
        /// </summary>
        private static string EscapeWqlLike(string value)
        {
            // The value goes through EscapeWql first. "[" is replaced before "%" and "_" so the
            // brackets added by "[%]" are not escaped again; for example 50%_A becomes 50[%][_]A.
            return value == null ? null : EscapeWql(value).Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>
        /// Returns Printed when no job with that document name is left in the queue, so a finished
        /// document and one that was never queued look the same. Any exception returns Error and is
        /// not logged.
        /// </summary>
        public static WmiPrintJobStatusMask GetPrintJobStatusMask(string documentName)
        {
            try
            {
                var mgmtSearcher =
                    new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_PrintJob WHERE Document = '{0}'",
                                                               EscapeWql(documentName)));

                var managementObjectCollection = mgmtSearcher.Get();
                if (managementObjectCollection.Count == 0)
                    return WmiPrintJobStatusMask.Printed;

                // Only the first matching job's mask is read, and any other jobs with the same
                // document name are ignored.
                var enumerator = managementObjectCollection.GetEnumerator();
                enumerator.MoveNext();
                object statusMask = enumerator.Current.Properties["StatusMask"].Value;

                // The raw mask can combine several bits, so the result may not equal a single
                // named enum member.
                return (WmiPrintJobStatusMask)Convert.ToInt32(statusMask);
            }
            catch
            {
                return WmiPrintJobStatusMask.Error;
            }
        }

        /// <summary>
        /// Returns true when nothing matches, so having nothing to cancel counts as success. The
        /// query runs outside the try, so its failures reach the caller; only the first match is
        /// deleted.
        /// </summary>
        public static bool CancelDocumentPrinting(string documentName)
        {
            var mgmtSearcher =
                new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_PrintJob WHERE Document = '{0}'",
                                                           EscapeWql(documentName)));

            var managementObjectCollection = mgmtSearcher.Get();
            if (managementObjectCollection.Count > 0)
            {
                try
                {
                    var enumerator = managementObjectCollection.GetEnumerator();
                    enumerator.MoveNext();
                    var job = enumerator.Current as ManagementObject;

                    if (job != null)
                        job.Delete();

                    return true;
                }
                catch (Exception ex)
                {
                    Logger.GetLogger().Error(ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A Win32_PrintJob Name looks like "printer, id", so the pattern "printer,%" selects every
        /// job on that printer. The first failed delete returns false, and jobs deleted before it
        /// stay deleted.
        /// </summary>
        public static bool ClearPrintingQueue(string printerName)
        {
            var mgmtSearcher =
                new ManagementObjectSearcher(string.Format("SELECT * FROM Win32_PrintJob WHERE Name LIKE '{0},%'", EscapeWqlLike(printerName)));

            var managementObjectCollection = mgmtSearcher.Get();
            if (managementObjectCollection.Count > 0)
            {
                try
                {
                    foreach (ManagementObject m in managementObjectCollection)
                    {
                        m.Delete();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.GetLogger().Error(ex);
                    return false;
                }
            }

            return true;
        }

        public static ComputerInfo GetComputerInfo()
        {
            try
            {
                var info = new ComputerInfo();

                var mc = new ManagementClass("Win32_Processor");
                var moc = mc.GetInstances();

                ManagementObject mo;
                // With several processor instances, the last one overwrites the earlier values.
                foreach (ManagementObject tmpMo in moc)
                {
                    mo = tmpMo;
                    info.Processor = Convert.ToString(mo.Properties["Name"].Value);
                    info.Cores = Convert.ToString(mo.Properties["NumberOfCores"].Value);
                }

                var bytes = 0.0;
                var query = new ObjectQuery("select * from Win32_PhysicalMemory");
                var search = new ManagementObjectSearcher(query);

                var cl = search.Get();
                foreach (ManagementObject mo2 in cl)
                    bytes = bytes + Convert.ToDouble(mo2.GetPropertyValue("Capacity"));
                // Capacity is summed in bytes and divided by 1048576 to give MiB; two 8 GiB
                // modules make 17179869184 bytes, which becomes 16384.
                info.Memory = Math.Round(bytes / 1048576, 0);

                mc = new ManagementClass("Win32_OperatingSystem");
                moc = mc.GetInstances();

                foreach (ManagementObject tmpMo in moc)
                {
                    mo = tmpMo;
                    info.Os = (string)mo.GetPropertyValue("Caption");
                    // CurrentTimeZone is the offset from UTC in minutes, so -300 becomes -5 hours.
                    info.TimeZone = Convert.ToDouble(mo.GetPropertyValue("CurrentTimeZone")) / 60;

                    // FreePhysicalMemory is in kilobytes, and dividing by 1024 gives the same unit
                    // as Memory.
                    info.PhysicalMemoryFree = Math.Round(Convert.ToDouble(mo.GetPropertyValue("FreePhysicalMemory")) / 1024, 0);
                }

                // WorkingArea leaves out the taskbar, so these sizes can be smaller than the full
                // resolution.
                info.ScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                info.ScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;

                var interfaces = NetworkInterface.GetAllNetworkInterfaces();
                foreach (var wifi in interfaces)
                {
                    foreach (var ip in wifi.GetIPProperties().GatewayAddresses)
                    {
                        if (ip.Address.ToString() != "0.0.0.0")
                        {
                            if (wifi.OperationalStatus.ToString().Equals("Up", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Speed is in bits per second, and integer division gives whole
                                // Mbps. The format "#,000" pads to three digits: 10000000 becomes
                                // "010" and 1000000000 becomes "1,000".
                                info.Networks.Add(new NetworkInfo
                                                      {
                                                          Name = wifi.Description,
                                                          Ip = Convert.ToString(ip.Address),
                                                          Status = Convert.ToString(wifi.OperationalStatus),
                                                          Speed = (wifi.Speed / 1000000).ToString("#,000")
                                                      });
                            }
                        }
                    }
                }

                return info;
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex);
                return null;
            }
        }
    }
}
