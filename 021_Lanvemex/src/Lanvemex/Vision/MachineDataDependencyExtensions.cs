using System.Collections.Generic;
using System.Diagnostics;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The members MachineDataDependencies calls on the pattern, the machine and the used flag checker
    /// that those types hold under no name of the same meaning.
    /// </summary>
    internal static class MachineDataDependencyExtensions
    {
        /// <summary>
        /// Debug builds trace the notices still waiting to be published.
        /// </summary>
        [Conditional("DEBUG")]
        public static void SetDEBUG(this List<EvidenceMessage> evidences)
        {
            Debug.WriteLine(evidences.Count, nameof(MachineDataDependencies));
        }

        /// <summary>
        /// Brings the pattern's yarn carrier table in line with its machine, as the new pattern dialog does.
        /// A null pattern does nothing.
        /// </summary>
        public static void SetYernRateValues(this IPatternData patternData)
        {
            if (patternData != null)
            {
                DependencyInjectionFactory.GetInstance<IYarnCarrierDependencies>()
                    .UpdateYcTableMachineDependentData(patternData.Tables, patternData.MachineData, patternData.MetaData.FabricType, false);
            }
        }

        /// <summary>
        /// Sets the pattern's used flags; the output digits flag decides nothing the checker holds.
        /// </summary>
        public static void Initialize(this IUsedFlagChecker usedFlagChecker, IPatternData patternData, bool outDigitsEnabled)
        {
            usedFlagChecker.CheckState(patternData);
        }

        public static McFlags McFlags(this IMachineData machineData)
        {
            return new McFlags();
        }

        public static MachHdDev MachHdDev(this IMachineData machineData)
        {
            return new MachHdDev();
        }

        /// <summary>
        /// The machine's cylinder system: the machines of the machine database are flat machines, so none (0).
        /// </summary>
        public static int McSystem(this IMcAttrib attrib)
        {
            return 0;
        }

        /// <summary>
        /// What the licence connection answers: the dongle's flags are read only through it.
        /// </summary>
        internal static bool IsLicenceAvailable()
        {
            return DependencyInjectionFactory.GetInstance<IInterProcessData>().IsDataAccessAvailable;
        }
    }

    /// <summary>
    /// The machine flags read from the dongle.
    /// </summary>
    internal sealed class McFlags
    {
        public SoftwareFlags SoftwareFlags()
        {
            return new SoftwareFlags();
        }
    }

    /// <summary>
    /// The dongle's software flags: each is on only where the licence connection stands.
    /// </summary>
    internal sealed class SoftwareFlags
    {
        public bool OutDigitsEnabled()
        {
            return MachineDataDependencyExtensions.IsLicenceAvailable();
        }

        public bool NegativeYcNrsEnabled()
        {
            return MachineDataDependencyExtensions.IsLicenceAvailable();
        }
    }

    /// <summary>
    /// The machine's hardware device as the dongle gives it: auto pattern only under the licence, no needle cylinder.
    /// </summary>
    internal sealed class MachHdDev
    {
        public bool AutoPattern()
        {
            return MachineDataDependencyExtensions.IsLicenceAvailable();
        }

        public int MinNCylinder()
        {
            return 0;
        }

        public int MaxNCylinder()
        {
            return 0;
        }
    }
}
