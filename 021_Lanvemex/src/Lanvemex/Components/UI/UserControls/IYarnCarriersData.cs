/*
 * Yarn carriers data control filled in one InitializeControls call with recolor mode, the Yc, Yc
 * track, color and global function call tables, configuration and machine data and a region id.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("CE1DE0E5-F0D1-466C-96C1-F91E703206AD")]
    public interface IYarnCarriersData : ICleanup
    {
        /// <summary>
        /// All inputs arrive together here rather than as separate setters, so a caller must supply
        /// every table in one call.
        /// </summary>
        void InitializeControls (bool isRecolorMode, ITableYc tableYc, ITableYcTrack tableYcTrack, ITableColor tableColor, ITableRefGlobalSintralFunctionCall tableGlobalSintralFunctionCall, IConfigurationData configurationData, IMachineData machineData, Guid selectedRegionId);

        /// <summary>
        /// Raised with ReplaceColorOfMovedYcEventArgs so handlers get the details of a moved Yc
        /// region's color replacement.
        /// </summary>
        event EventHandler<ReplaceColorOfMovedYcEventArgs> ReplaceColorOfMovedYcRegionHandler;
    }
}
