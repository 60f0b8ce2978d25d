using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Vision.Intern.Machine
{
    /// <summary>
    /// One yarn carrier setting of a machine type's feeder level (McAttribYcSettings): the level
    /// position, the yarn carrier type, the least plies and the clamping range, as read from the
    /// machine database. Like its owner it is not stored in the pattern.
    /// </summary>
    internal sealed class McAttribYcSettingItem : IMcAttribYcSettingItem
    {
        public int LevelPos { get; set; }

        public YcType YcTypeId { get; set; }

        public int PlysMin { get; set; }

        public int ClampingRange { get; set; }

        /// <summary>
        /// The interface's name of <see cref="YcTypeId"/>.
        /// </summary>
        public YcType YcType
        {
            get { return this.YcTypeId; }
            set { this.YcTypeId = value; }
        }

        public int YarnID { get; set; }

        public int YcID { get; set; }

        public int YcGroundPositionID { get; set; }

        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }

        public bool Load(XElement node)
        {
            return true;
        }
    }
}
