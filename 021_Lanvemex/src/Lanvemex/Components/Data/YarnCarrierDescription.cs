/*
 * Converts the machine's yarn-carrier preset descriptions into simple track, side, technic-colour
 * and type records, and writes those technic colours into a yarn-carrier table.
 * GetMcDefinedYarnCarrierDescriptions reads clamp and yarn-carrier settings from the machine data
 * and maps each preset to a description. SetTechnicYarnPresets takes such descriptions and a
 * table. It first clears every existing technic colour preset, then sets the colour on each table
 * item that matches a description's track and base position.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;

#endregion 

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Simplified yarn-carrier description for Technic views.
    /// </summary>
    public class YarnCarrierDescription
    {
        /// <summary>
        /// Only the private constructor sets these fields, so a description never changes after it
        /// is built.
        /// </summary>
        private readonly Byte track;
        private readonly ITableItemYcEnums.Baseposition basePosititon;
        private readonly Key16 technicColor;
        private readonly YcType ycType;

        /// <summary>
        /// Private, so new instances come only from GetMcDefinedYarnCarrierDescriptions.
        /// </summary>
        private YarnCarrierDescription(Byte track, ITableItemYcEnums.Baseposition basePosititon, Key16 technicColor, YcType ycType)
        {
            this.track = track;
            this.basePosititon = basePosititon;
            this.technicColor = technicColor;
            this.ycType = ycType;
        }

        /// <summary>
        /// Returns track index.
        /// </summary>
        public Byte Track
        {
            get
            {
                return track;
            }
        }

        /// <summary>
        /// Returns base position of the yarn carrier.
        /// </summary>
        public ITableItemYcEnums.Baseposition BasePosition
        {
            get
            {
                return basePosititon;
            }
        }

        /// <summary>
        /// Returns table-bin color of yarn carriers.
        /// </summary>
        public Key16 TechnicColor
        {
            get
            {
                return technicColor;
            }
        }

        /// <summary>
        /// Returns yarn carrier type.
        /// </summary>
        public YcType YcType
        {
            get
            {
                return ycType;
            }
        }

        /// <summary>
        /// Retrieves all yarn carrier descriptions from given machine data.
        /// </summary>
        /// <param name="machineData"></param>
        /// <returns></returns>
        public static IEnumerable<YarnCarrierDescription> GetMcDefinedYarnCarrierDescriptions(IMachineData machineData, bool isKw)
        {
            var mcAttribClampItem = machineData.Attrib.Clamp.UsedConfig;
            var mcAttribYcSettings = machineData.Attrib.YcSettings;

            // Preset sorting is requested only when AttribClampCutter is 0 and there are more than
            // 53 lower clamps. The flag is passed on with isKw to GetPresetDescriptions.
            var withPresetSorting =  mcAttribClampItem.AttribClampCutter == 0 && mcAttribClampItem.NrLowerClamp > 53;

            // Yarn-carrier IDs pair onto tracks, and even IDs sit left and odd IDs right. For
            // example, YcID 3 gives (3-1)/2+1 = track 2, Right, and YcID 4 gives (4-1)/2+1 = track
            // 2, Left. The colour key is YarnID + 1, so YarnID 0 becomes key 1.
            return mcAttribYcSettings.GetPresetDescriptions(withPresetSorting, isKw).Select(
                yc => new YarnCarrierDescription(
                    (Byte)((yc.YcID - 1)/2 + 1),
                    yc.YcID%2 == 0 ? ITableItemYcEnums.Baseposition.Left : ITableItemYcEnums.Baseposition.Right,
                    new Key16((UInt16)(yc.YarnID + 1)),
                    yc.YcType));
        }

        /// <summary>
        /// Sets technic yarn presets
        /// </summary>
        /// <param name="technicYarnPresets"></param>
        /// <param name="tableYc"></param>
        public static void SetTechnicYarnPresets(IEnumerable<YarnCarrierDescription> technicYarnPresets, ITableYc tableYc)
        {
            // With no descriptions the method returns at once, so the presets already in the table
            // are left as they are.
            if (!technicYarnPresets.Any())
            {
                return;
            }

            // ToArray collects the preset items before any Set call changes the table. Each item
            // is cleared by editing a copy from GetCopy and storing it back with Set.
            tableYc.Where(tableItemYc => tableItemYc.TechnicColorPreset.Key != Key16.None.Key)
                .ToArray().ForEach(tableItemYc =>
                {
                    var tableItemYcCopy = tableYc.GetCopy(tableItemYc.Key);
                    tableItemYcCopy.TechnicColorPreset = Key16.None;
                    tableYc.Set(tableItemYcCopy);
                });

            // Technic Presets
            technicYarnPresets.ForEach(yarnCarrier =>
                                       {
                                           // A description whose track and side match no table
                                           // item is skipped. If two descriptions match the same
                                           // item, the later one wins.
                                           var yarnInTable = tableYc.FirstOrDefault(
                                               tableItemYc => tableItemYc.MainIndex == yarnCarrier.Track &&
                                                              tableItemYc.BasePosition == yarnCarrier.BasePosition);

                                           if (yarnInTable != null)
                                           {
                                               var copyOfYarnInTable = tableYc.GetCopy(yarnInTable.Key);
                                               copyOfYarnInTable.TechnicColorPreset = yarnCarrier.TechnicColor;
                                               tableYc.Set(copyOfYarnInTable);
                                           }
                                       });
        }
    }
}
