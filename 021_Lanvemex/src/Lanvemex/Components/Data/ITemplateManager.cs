/*
 * Declares template loading for patterns, pattern elements, knitting elements and shapes, and
 * updates for colour tables, gauge and parameter tables that depend on machine data. Most members
 * return a bool, and the region overload also hands back control data through an out parameter.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

using Lanvemex.Components.Data.PatternData.State;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Guid = System.Guid;

namespace Lanvemex.Components.Data
{
    [Guid("41DAAE9F-CA85-4B2B-8CA7-2929B31D7ADE")]
    public interface ITemplateManager
    {
        bool LoadTemplates(IPatternData pattern);
        /// <summary>
        /// gaugeIdOption defaults to null, so callers may omit it, and as a nullable byte it holds
        /// gauge ids from 0 to 255.
        /// </summary>
        bool LoadTemplates(IPatternElementData patternElement, byte? gaugeIdOption = null);
        bool LoadTemplates(IKnittingElementData knittingelement);
        bool LoadTemplates(IShapeData shapeData);
        bool ReloadColortableRGBs(ITableColor colorTable);
        bool LoadSpezificTemplate(ITableData tables, TableKind kind);
        /// <summary>
        /// Any implementation must assign controlData before it returns, even when the bool result
        /// is false.
        /// </summary>
        bool LoadDefaultControlDataOfRegion(IDesignRegionData region, out IDefaultControlDataOfState controlData);
        void InitYCTableMachineDependentData(ITableData tables, IMachineData machineData);
        void ChangeGauge(ITableData tables, byte newGaugeId);
        bool LoadTelrozoTemplate(IShapeData shapeData, FabricType fabricType, Guid templateType, Dictionary<Guid, Guid> variations, Guid[] variationOrder);
        IConfigurationData LoadTemplateConfiguration();
        void UpdateParaTables(ITableData tables, IMachineData machineData);
        /// <summary>
        /// Loads the templates again after the machine data changed.
        /// </summary>
        void ReloadTemplates(ITableData tables, IMachineData machineData);
    }
}
