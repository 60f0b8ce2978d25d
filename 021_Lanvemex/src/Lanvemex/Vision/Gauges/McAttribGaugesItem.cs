namespace Lanvemex.Vision.Gauges
{
    using Lanvemex;
    using Lanvemex.Components.Data.PatternData;
    using static Lanvemex.Components.Data.PatternData.FileReport;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <remarks>
    /// The class needs to be cloneable because of undo mechanism, clone with <see cref="MemberwiseClone()"/>
    /// This is a class and not a struct, because IDataItemAccepted TSGaugesProperties property needs to be an IEnumerable, so we must be able to cast.
    /// </remarks>
    internal sealed class McAttribGaugesItem : Lanvemex.Components.Data.PatternData.Machine.IMcAttribGaugesItem, Lanvemex.ILanvemexCloneable<McAttribGaugesItem>
    {
        #region Construction / Destruction

        public McAttribGaugesItem()
        {
        }



        #endregion

        #region Public properties

        public int DalranixMachineId { get; set; }

        public int MachineGaugeId { get; set; }

        public int GaugeId { get; set; }

        public int NeedleCount { get; set; }

        public int NeedleCountABLeft { get; set; }

        #endregion

        #region Save & Load

        /// <summary>
        /// The item holds only value-type properties, so the shallow MemberwiseClone copies all of
        /// its state.
        /// </summary>
        public McAttribGaugesItem LanvemexClone()
        {
            return (McAttribGaugesItem)this.MemberwiseClone();
        }

        /// <summary>
        /// Always returns true, so stored items are never loaded back. The list is rebuilt from the
        /// machine database each time.
        /// </summary>
        public bool LoadShouldBeAbandoned(XElement node)
        {
            //
            // This is not the standard DataContract.
            // The DataContract has no dependencies to GaugeID,
            // but aggregates a list of all possible McAttrubGaugeItems.
            // Those items are unused by the DataItem and their GaugeIDs
            // are dedicated to the machine (eg. DALRANIX).
            //
            // In DALRANIX there is a concept that the gauge can be changed,
            // and if the gauge changes, anything which has to be changed as well,
            // as is for instance the NeedleCount. We HAVE to do this, because the
            // DalranixMachine (using DALRANIX software to parse data files) doesn't understand
            // anything else.
            //
            return true;
        }

        /// <summary>
        /// Items are never written to pattern files; only the gauge selection in McAttribGauges is
        /// saved.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }
        #endregion
    }
}
