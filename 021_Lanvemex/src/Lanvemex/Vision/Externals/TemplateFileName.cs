using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace Lanvemex.Vision.Externals
{
    /// <summary>
    /// A template file the template manager found in a template folder, with the parts of its name
    /// that it chooses a file by: generic or not, double bed, technology specific, backing, the
    /// machine template type, the gauge and the gauges by rows per cam.
    /// </summary>
    internal sealed class TemplateFileName
    {
        public string FileName { get; private set; }

        public bool IsGeneric { get; private set; }

        public bool IsDoubleBed { get; private set; }

        public bool IsTechnologySpecific { get; private set; }

        public bool HasBacking { get; private set; }

        public McTemplateType MachineType { get; private set; }

        public string Gauge { get; private set; }

        public Dictionary<ushort, string[]> GaugesByRowsPerCam { get; private set; }

        /// <summary>
        /// Takes a file name with the given extension as a template file, the generic template;
        /// other names give null.
        /// </summary>
        public static TemplateFileName Parse(string fileName, string fileExtension)
        {
            if (string.IsNullOrEmpty(fileName) || !fileName.EndsWith(fileExtension))
            {
                return null;
            }

            return new TemplateFileName { FileName = fileName, IsGeneric = true };
        }
    }
}
