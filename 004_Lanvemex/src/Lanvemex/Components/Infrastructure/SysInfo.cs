/*
 * Gathers facts about the running machine and process from Environment, BitConverter and WMI. It
 * offers them as a plain-text report, an HTML table, the raw OperatingSystem object and a total of
 * installed memory. Every property reads fresh values on each get and keeps no state. The text and
 * HTML reports list the same fields in the same order, so a field added to one should be added to
 * the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;

namespace Lanvemex.Components.Infrastructure
{
    public static class SysInfo
    {
        #region Public Properties
        /// <summary>
        /// One "name: value" line per fact, with a blank line separating runtime and OS facts from
        /// machine and process facts.
        /// </summary>
        public static string SysInfoText
        {
            get
            {
                var x = new StringBuilder();
                OperatingSystem os = Environment.OSVersion;
                x.AppendLine("Environment.OSVersion.Platform: " + os.Platform);
                // An empty VersionString is shown as "Unknown" instead of leaving the value blank.
                x.AppendLine("Environment.OSVersion.VersionString: " + (os.VersionString.Length != 0 ? os.VersionString : "Unknown"));
                x.AppendLine("Environment.OSVersion.Version: " + os.Version);
                x.AppendLine("Environment.OSVersion.ServicePack: " + os.ServicePack);
                x.AppendLine("Environment.Version: " + Environment.Version);
                x.AppendLine();
                x.AppendLine("Environment.MachineName: " + Environment.MachineName);
                x.AppendLine("Environment.ProcessorCount: " + Environment.ProcessorCount);
                // WorkingSet is the process's physical memory in bytes at the moment of the call,
                // so it changes between reads.
                x.AppendLine("Environment.WorkingSet: " + Environment.WorkingSet);
                x.AppendLine("Environment.Is64BitOperatingSystem: " + Environment.Is64BitOperatingSystem);
                x.AppendLine("Environment.Is64BitProcess: " + Environment.Is64BitProcess);
                x.AppendLine("BitConverter.IsLittleEndian: " + BitConverter.IsLittleEndian);
                return x.ToString();
            }
        }

        /// <summary>
        /// Produces a bordered two-column table with the same facts as SysInfoText but no blank
        /// separator row. The values are inserted without HTML encoding.
        /// </summary>
        public static string SysInfoHtml
        {
            get
            {
                var x = new StringBuilder();
                OperatingSystem os = Environment.OSVersion;
                x.Append("<table border=1 style=\"background-color: #96DED1\">");
                x.Append("<tr><td>Environment.OSVersion.Platform</td><td>" + os.Platform + "</td></tr>");
                x.Append("<tr><td>Environment.OSVersion.VersionString</td><td>" + (os.VersionString.Length != 0 ? os.VersionString : "Unknown") + "</td></tr>");
                x.Append("<tr><td>Environment.OSVersion.Version</td><td>" + os.Version + "</td></tr>");
                x.Append("<tr><td>Environment.OSVersion.ServicePack</td><td>" + os.ServicePack + "</td></tr>");
                x.Append("<tr><td>Environment.Version</td><td>" + Environment.Version + "</td></tr>");
                x.Append("<tr><td>Environment.MachineName</td><td>" + Environment.MachineName + "</td></tr>");
                x.Append("<tr><td>Environment.ProcessorCount</td><td>" + Environment.ProcessorCount + "</td></tr>");
                x.Append("<tr><td>Environment.WorkingSet</td><td>" + Environment.WorkingSet + "</td></tr>");
                x.Append("<tr><td>Environment.Is64BitOperatingSystem</td><td>" + Environment.Is64BitOperatingSystem + "</td></tr>");
                x.Append("<tr><td>Environment.Is64BitProcess</td><td>" + Environment.Is64BitProcess + "</td></tr>");
                x.Append("<tr><td>BitConverter.IsLittleEndian</td><td>" + BitConverter.IsLittleEndian + "</td></tr>");
                x.Append("</table>");
                return x.ToString();
            }
        }

        public static OperatingSystem CurrentOperatingSystem
        {
            get
            {
                return Environment.OSVersion;
            }
        }

        /// <summary>
        /// Sums the Capacity of every Win32_PhysicalMemory row, in bytes. Two 8 GiB modules give
        /// 8589934592 + 8589934592 = 17179869184. Any failure, such as WMI being unavailable or a
        /// cast error, returns 0, so 0 means either "no modules" or "unknown".
        /// </summary>
        public static ulong CountPhysicalMemory
        {
            get
            {
                try
                {
                    IEnumerable<ManagementObject> managementObjects = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory").Get().Cast<ManagementObject>();
                    long memory = 0;
                    // The (ulong) unboxing only succeeds if WMI hands Capacity back as a boxed
                    // ulong; any other boxed type throws and ends in the catch. With no rows,
                    // Aggregate returns the seed, 0.
                    return managementObjects.Aggregate((ulong)memory, (e, p) => e + (ulong)p["Capacity"]);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        #endregion Public Properties
    }
}
