/*
 * Holds the settings of one yarn carrier table row as plain properties. These cover border
 * position and needle offset, clamp and row offset, left and right corrections, replacement
 * colour, swing, optional home positions, left and right Yd values, a plating flag and an order
 * number. Every setter stores its value as given, with no range check and without raising a change
 * flag. GetWriteable hands out a copy made by LanvemexClone, and Kind ties the row to the yarn
 * carrier table.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using YCBorderPos = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCBorderPos;
using Clamp = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.Clamp;
using YCSwing = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.YCSwing;

namespace A
{
    /// <summary>
    /// Describes a yarn carrier table item.
    /// </summary>
    internal sealed class TableItemYarnCarrier
        :
            Lanvemex.Vision.Data.ItemDataBase,
            ITableItemYarnCarrier,
            ITableItemYarnCarrierRw
    {
        /// <summary>
        /// The row's name and colour, which the yarn carrier table gives its placeholder rows.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// System.Drawing.Color is a struct and holds Color.Empty until set.
        /// </summary>
        public System.Drawing.Color Color { get; set; }

        private YCBorderPos _borderPos;

        /// <summary>
        /// Both offsets are unsigned, so they cannot hold negative values; each starts at 0.
        /// </summary>
        private ushort _borderPosOffsetNeedle = 0;

        private Clamp _clamp;

        private ushort _clampOffsetRow = 0;

        /// <summary>
        /// The corrections and Yd values are signed shorts, limited to -32768 through 32767.
        /// </summary>
        private short _correctionLeft;

        private short _correctionRight;

        private byte _replacementColor;

        private YCSwing _swing;

        /// <summary>
        /// Null means no home position is set; both sides start as null.
        /// </summary>
        private byte? _ycHomePositionLeft;

        private byte? _ycHomePositionRight;

        private short _ydLeft;

        private short _ydRight;

        private bool _isPlatingAutarc;

        /// <summary>
        /// Stored as a ushort, so it ranges from 0 to 65535 and starts at 0.
        /// </summary>
        private ushort _order;

        #region ITableYarnCarrier / ITableItemYarnCarrier Members

        public YCBorderPos BorderPos
        {
            get { return _borderPos; }
            set { _borderPos = value; }
        }

        public ushort BorderPosOffsetNeedle
        {
            get { return _borderPosOffsetNeedle; }
            set { _borderPosOffsetNeedle = value; }
        }

        public Clamp Clamp
        {
            get { return _clamp; }
            set { _clamp = value; }
        }

        public ushort ClampOffsetRow
        {
            get { return _clampOffsetRow; }
            set { _clampOffsetRow = value; }
        }

        public short CorrectionLeft
        {
            get { return _correctionLeft; }
            set { _correctionLeft = value; }
        }

        public short CorrectionRight
        {
            get { return _correctionRight; }
            set { _correctionRight = value; }
        }

        public byte ReplacementColor
        {
            get { return _replacementColor; }
            set { _replacementColor = value; }
        }

        public YCSwing Swing
        {
            get { return _swing; }
            set { _swing = value; }
        }

        public bool IsPlatingAutarc
        {
            get { return _isPlatingAutarc; }
            set { _isPlatingAutarc = value; }
        }

        public byte? YcHomePositionLeft
        {
            get { return _ycHomePositionLeft; }
            set { _ycHomePositionLeft = value; }
        }

        public byte? YcHomePositionRight
        {
            get { return _ycHomePositionRight; }
            set { _ycHomePositionRight = value; }
        }

        public short YdLeft
        {
            get { return _ydLeft; }
            set { _ydLeft = value; }
        }

        public short YdRight
        {
            get { return _ydRight; }
            set { _ydRight = value; }
        }

        public ushort Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Returns the LanvemexClone result cast to the writeable interface rather than this
        /// instance.
        /// </summary>
        public ITableItemYarnCarrierRw GetWriteable()
        {
            return (ITableItemYarnCarrierRw)this.LanvemexClone();
        }

        #endregion

        /// <summary>
        /// Marks this row as belonging to the yarn carrier table.
        /// </summary>
        public override TableKind Kind
        {
            get { return TableKind.YarnCarrier; }
        }
    }

}
