#region Using Directives

using System;

using System.Collections.Generic;

using System.Linq;

using System.Windows;

using System.Xml.Linq;



#endregion Using Directives



namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Die Klasse Lanvemex.Components.Data.ValueRangesDistributor liest Wertebereiche aus.
    /// </summary>
    public partial class ValueRangesDistributor
      : IValueRangesDistributor
    {
        #region Constants

        /// <summary>
        /// Name of the XML value-range file from which the entries are read.
        /// </summary>
        private const string FileName = @"ValueRanges.xml";

        #endregion Constants



        #region Fields



        /// <summary>
        /// The getters evaluate this sequence on every read, with no caching. Every entry needs a
        /// Name attribute, or the lookup throws. If no name ends in the wanted suffix, First
        /// throws. An entry value that is not numeric throws on conversion, as does one outside the
        /// target type, such as 40000 for short or -1 for UInt16.
        /// </summary>
        private IEnumerable<XElement> _ValueRanges => ValueRangesCollection;



        #endregion Fields



        /// <summary>
        /// Der Minimalwert für die Optimierung des logarithmischen Maßstabes des Fenster-/Messkreises.
        /// </summary>
        public short ConfigurationData_WmKP_MinValue =>
          Convert.ToInt16(this._ValueRanges.First(entry => entry.Attribute("Name").Value.EndsWith(nameof(ConfigurationData_WmKP_MinValue))).Value);



        /// <summary>
        /// Der Maximalwert für die Optimierung des logarithmischen Maßstabes des Fenster-/Messkreises.
        /// </summary>
        public short ConfigurationData_WmKP_MaxValue =>
          Convert.ToInt16(this._ValueRanges.First(entry => entry.Attribute("Name").Value.EndsWith(nameof(ConfigurationData_WmKP_MaxValue))).Value);



        /// <summary>
        /// Der Minimalwert für die Optimierung des Messkreises.
        /// </summary>
        public UInt16 ConfigurationData_YdOptPositions_MinValue =>
          Convert.ToUInt16(this._ValueRanges.First(entry => entry.Attribute("Name").Value.EndsWith(nameof(ConfigurationData_YdOptPositions_MinValue))).Value);



        /// <summary>
        /// Der Maximalwert für die Optimierung des Messkreises.
        /// </summary>
        public UInt16 ConfigurationData_YdOptPositions_MaxValue =>
          Convert.ToUInt16(this._ValueRanges.First(entry => entry.Attribute("Name").Value.EndsWith(nameof(ConfigurationData_YdOptPositions_MaxValue))).Value);
    }
}
