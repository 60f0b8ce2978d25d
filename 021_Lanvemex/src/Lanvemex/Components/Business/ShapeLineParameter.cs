/*
 * Holds the settings used to shape one line of a shape element. The constructor copies the stitch
 * density values and input type from the shape and fixes the curve type and narrowing step, while
 * the line function, overlap narrowing and stepping are left for callers to set through the
 * properties. Each instance also records which line key it belongs to, whether that line is the
 * last one, and a general cell target position; the last two are set through methods rather than
 * property setters. LanvemexClone gives an independent copy that callers can change without
 * touching the source.
 */
namespace Lanvemex.Components.Business
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.ViewModelFactory;
    
    internal sealed class ShapeLineParameter : IShapeLineParameter, ILanvemexCloneable<IShapeLineParameter>
    {
        #region Private Variables

        private ShapeCurveType m_curveType;
        private ShapeLineFunction m_lineFunction;
        private int m_maxNarrowingStep;
        private ShapeOverlapWidthNarrowing m_overlapWidthFairIsle;
        private ShapeInputType m_shapeInputType;
        private ISteppingPresetRef m_stepping;
        private SteppingLogic m_steppingLogic;
        private ITableItemStitchDensityViewModel m_stitchDensityViewModel;
        private Key16 m_stitchDensityKey;
        private double m_stitchDensityTo;
        private double m_stitchDensityX;
        private double m_stitchDensityY;

        #endregion Private Variables

        #region Ctors

        /// <summary>
        /// Stitch density settings and the input type are taken from the shape.
        /// </summary>
        public ShapeLineParameter(ISingleShape shape, IShapeElement part)
        {
            // The density numbers are doubles, so later changes to the shape do not reach this
            // object; StitchDensityViewModel holds a reference to the same view model object the
            // shape holds.
            this.ShapeInputType = shape.ShapeInputType;
            this.StitchDensityX = shape.StitchDensityX;
            this.StitchDensityY = shape.StitchDensityY;
            this.StitchDensityTo = shape.StitchDensityTo;
            this.StitchDensityKey = shape.StitchDensityKey;
            this.StitchDensityViewModel = shape.StitchDensityViewModel;
            // The constructor never sets LineFunction, OverlapWidthFairIsle or SteppingLogic, so
            // they keep their enum default (underlying value 0), and Stepping stays null until a
            // caller assigns it.
            this.CurveType = ShapeCurveType.TwoXTwo;
            this.MaxNarrowingStep = 0;
        }

        #endregion Ctors

        #region Properties

        public ShapeCurveType CurveType
        {
            get { return m_curveType; }
            set { m_curveType = value; }
        }

        public ShapeLineFunction LineFunction
        {
            get { return m_lineFunction; }
            set { m_lineFunction = value; }
        }

        public int MaxNarrowingStep
        {
            get { return m_maxNarrowingStep; }
            set { m_maxNarrowingStep = value; }
        }

        public ShapeOverlapWidthNarrowing OverlapWidthFairIsle
        {
            get { return m_overlapWidthFairIsle; }
            set { m_overlapWidthFairIsle = value; }
        }

        public ShapeInputType ShapeInputType
        {
            get { return m_shapeInputType; }
            set { m_shapeInputType = value; }
        }

        public ISteppingPresetRef Stepping
        {
            get { return m_stepping; }
            set { m_stepping = value; }
        }

        public SteppingLogic SteppingLogic
        {
            get { return m_steppingLogic; }
            set { m_steppingLogic = value; }
        }

        public ITableItemStitchDensityViewModel StitchDensityViewModel
        {
            get { return m_stitchDensityViewModel; }
            set { m_stitchDensityViewModel = value; }
        }

        public Key16 StitchDensityKey
        {
            get { return m_stitchDensityKey; }
            set { m_stitchDensityKey = value; }
        }

        public double StitchDensityTo
        {
            get { return m_stitchDensityTo; }
            set { m_stitchDensityTo = value; }
        }

        public double StitchDensityX
        {
            get { return m_stitchDensityX; }
            set { m_stitchDensityX = value; }
        }

        public double StitchDensityY
        {
            get { return m_stitchDensityY; }
            set { m_stitchDensityY = value; }
        }

        public Key16 ParameterLine { get; set; }

        public LineObjectCurveParameter LineObjectCurveParameter { get; set; }

        /// <summary>
        /// Backing field for the two GeneralCellTargetPos overloads. It reads 0 until the setter
        /// overload is called.
        /// </summary>
        private int generalCellTargetPos;

        /// <summary>
        /// The line the parameter is read for: its <see cref="ParameterLine"/>.
        /// </summary>
        public void ConnectedKey(Key16 key)
        {
            ParameterLine = key;
        }

        /// <summary>
        /// Whether the line is the last of its element (1) or not (0).
        /// </summary>
        public byte IsLastLine { get; private set; }

        /// <summary>
        /// IsLastLine has a private setter, so this method is the only way to change it from
        /// outside. Any byte is stored as given, with no check.
        /// </summary>
        public void IsLast(byte isLast)
        {
            IsLastLine = isLast;
        }

        /// <summary>
        /// The overloads differ only in arguments: with no argument the method reads the position,
        /// and with an int argument it writes it.
        /// </summary>
        public int GeneralCellTargetPos()
        {
            return generalCellTargetPos;
        }

        public void GeneralCellTargetPos(int position)
        {
            generalCellTargetPos = position;
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Value fields such as the densities, the narrowing
        /// step and generalCellTargetPos are copied. Reference members such as Stepping and
        /// StitchDensityViewModel are shared, so changes made inside those objects show through
        /// both copies.
        /// </summary>
        public IShapeLineParameter LanvemexClone()
        {
            return (IShapeLineParameter)this.MemberwiseClone();
        }

        #endregion Public methods
    }
}
