// Stand-in for a hardware monitor: the readings this machine exposes (CPU usage from /proc/stat,
// CPU clock from cpufreq or /proc/cpuinfo, CPU temperature from the first thermal zone) and, for
// what the machine does not give, "name=value unit" lines of the plain file sensors.txt beside
// the program, which a person edits. Temperatures are in Celsius.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GalvoTec.Stubs
{
    public static class SensorSource
    {
        public static string SensorFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sensors.txt");

        private static long[] lastCpu = null;
        private static string lastUsage = null;
        private static DateTime lastCpuTime;

        /// <summary>Sensor names with their readings, in a fixed order.</summary>
        public static List<KeyValuePair<string, string>> Read()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            Add(list, "CPU Temperature", CpuTemperature());
            Add(list, "CPU Usage", CpuUsage());
            Add(list, "CPU Clock", CpuClock());
            if (File.Exists(SensorFile))
            {
                foreach (string line in File.ReadAllLines(SensorFile))
                {
                    int k = line.IndexOf('=');
                    if (k <= 0 || line.TrimStart().StartsWith("#")) continue;
                    string name = line.Substring(0, k).Trim();
                    if (!list.Exists(p => p.Key == name))
                        Add(list, name, line.Substring(k + 1).Trim());
                }
            }
            return list;
        }

        private static void Add(List<KeyValuePair<string, string>> list, string name, string value)
        {
            if (value != null) list.Add(new KeyValuePair<string, string>(name, value));
        }

        private static string CpuTemperature()
        {
            try
            {
                string text = File.ReadAllText("/sys/class/thermal/thermal_zone0/temp").Trim();
                return (long.Parse(text) / 1000).ToString() + "℃";
            }
            catch { return null; }
        }

        /// <summary>
        /// The busy share of all CPU time since the previous measurement, taken only when about a
        /// second has passed since it; readings in between give the last value.
        /// </summary>
        private static string CpuUsage()
        {
            try
            {
                if (lastCpu != null && DateTime.UtcNow - lastCpuTime < TimeSpan.FromMilliseconds(900))
                    return lastUsage;
                string[] parts = File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                long[] now = parts.Skip(1).Select(long.Parse).ToArray();
                long idle = now[3] + (now.Length > 4 ? now[4] : 0);
                long total = now.Sum();
                if (lastCpu != null && total > lastCpu[1])
                    lastUsage = ((100 * ((total - lastCpu[1]) - (idle - lastCpu[0]))) / (total - lastCpu[1])).ToString() + "%";
                else if (lastCpu == null)
                    lastUsage = ((100 * (total - idle)) / Math.Max(1, total)).ToString() + "%";
                lastCpu = new[] { idle, total };
                lastCpuTime = DateTime.UtcNow;
                return lastUsage;
            }
            catch { return null; }
        }

        private static string CpuClock()
        {
            try
            {
                string freq = "/sys/devices/system/cpu/cpu0/cpufreq/scaling_cur_freq";
                if (File.Exists(freq))
                    return (long.Parse(File.ReadAllText(freq).Trim()) / 1000).ToString() + "MHz";
                string line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("cpu MHz"));
                if (line == null) return null;
                double mhz = double.Parse(line.Split(':')[1].Trim(), CultureInfo.InvariantCulture);
                return Math.Round(mhz).ToString() + "MHz";
            }
            catch { return null; }
        }
    }
}
