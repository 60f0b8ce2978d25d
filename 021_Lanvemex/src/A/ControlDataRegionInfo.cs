/*
 * Represents the RegionInfo kind as control data that holds no value. Any two instances compare
 * equal, Save writes nothing, and Load and Parse accept any input and report success.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Xml.Linq;

namespace A
{
    internal sealed class ControlDataRegionInfo : ControlDataBase, IControlDataRegionInfo, IControlDataRegionInfoRw
    {
        public ControlDataRegionInfo() : base(false)
        {

        }

        /// <summary>
        /// Returns true for any pair, null included, so != is always false for this type.
        /// </summary>
        public static bool operator ==(ControlDataRegionInfo a, ControlDataRegionInfo b)
        {
            return true;
        }

        public static bool operator !=(ControlDataRegionInfo a, ControlDataRegionInfo b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Every call throws NotSupportedException, so this kind has no writable form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Obsolete("Don't use it.")]
        public IControlDataRegionInfoRw GetWriteable()
        {
            throw new System.NotSupportedException();
        }

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get { return Lanvemex.Components.Data.PatternData.State.ControlDataKind.RegionInfo; }
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Returns null for every schema, so this kind never appears in saved output.
            return null;
        }

        public override bool Load(XElement node)
        {
            return true;
        }

        public override bool Parse(string text)
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            return true;
        }

        public override bool EqualsValue(int a)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }
}
