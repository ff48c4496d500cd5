/*
 * Serializable snapshot of a machine's processor, memory, OS, screen and active network adapters.
 * WmiService.GetComputerInfo fills it, and ToString renders it as labelled multi-line text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RBD.Client.Services.PrintingServices
{
    [Serializable]
    public class ComputerInfo
    {
        public ComputerInfo()
        {
            // Starting with an empty list lets ToString and callers add or enumerate adapters
            // without a null check.
            Networks = new List<NetworkInfo>();
        }

        public Guid Id { get; set; }

        public string AppVersion { get; set; }

        public string Processor { get; set; }

        public string Cores { get; set; }

        /// <summary>
        /// Megabytes: the summed module capacity in bytes divided by 1048576 and rounded.
        /// </summary>
        public double Memory { get; set; }

        public string Os { get; set; }

        /// <summary>
        /// Hours offset from UTC, from a minutes value divided by 60, so 180 gives 3 and 330 gives
        /// 5.5.
        /// </summary>
        public double TimeZone { get; set; }

        /// <summary>
        /// Megabytes, from a kilobyte figure divided by 1024 and rounded.
        /// </summary>
        public double PhysicalMemoryFree { get; set; }

        public int ScreenWidth { get; set; }

        public int ScreenHeight { get; set; }

        public List<NetworkInfo> Networks { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Процессор: " + Processor);
            sb.AppendLine("Кол-во ядер: " + Cores);
            sb.AppendLine(string.Format("Оперативная память: {0} Мб.", Memory));
            sb.AppendLine(string.Format("ОС: {0}", Os));
            sb.AppendLine(string.Format("Зона: {0}", TimeZone));
            sb.AppendLine(string.Format("Физической памяти: {0} Мб.", PhysicalMemoryFree));
            sb.AppendLine(string.Format("Экран: {0}x{1}", ScreenWidth, ScreenHeight));
            foreach (var n in Networks)
            {
                sb.AppendLine("Сетевая карта: " + n.Name);
                sb.AppendLine("IP: " + n.Ip);
                sb.AppendLine("Статус: " + n.Status);
                sb.AppendLine(string.Format("Скорость: {0} Mbps.", n.Speed));
            }

            return sb.ToString();
        }
    }

    [Serializable]
    public class NetworkInfo
    {
        public string Name { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Megabits per second as already formatted text, such as "100".
        /// </summary>
        public string Speed { get; set; }

        public string Ip { get; set; }
    }
}
