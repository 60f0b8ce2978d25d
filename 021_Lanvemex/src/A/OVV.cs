using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace A
{
    /// <summary>
    /// Shared working state for turning one pattern shape into a form; one instance carries the
    /// shape, target, size limits, technique flags and messages across the conversion steps.
    /// </summary>
    sealed class OVV
    {
        public BooleanSwitch TraceSwitch { get; } = new BooleanSwitch("KnitCadEngangTrace", string.Empty);

        public RasterizeSingleShape CurrentRasterizeSingleShape { get; set; }
        // Another name of the single shape's rasterizer (RasterizeShapeElement.CutEdgeAndFill reads its elements through it).
        public RasterizeSingleShape Parent => CurrentRasterizeSingleShape;
        public ISingleShape CurrentSingleShape { get; set; }
        // Another name of the single shape (RasterizeShapeElement.CutEdgeAndFill reads it).
        public ISingleShape SingleShape => CurrentSingleShape;
        public DiAndRiCounterTable CurrentKeAndNaTable { get; set; }
        public IPatternElementData CurrentTargetPatternElement { get; set; }
        public IFloatingFormInfoCenter floatFormInfo
        {
            // Casts CurrentForm to Data on every read, so this throws if CurrentForm is null or is
            // not a Data instance.
            get { return ((Data)CurrentForm).floatInfo; }
        }
        public Form CurrentForm { get; set; }
        private readonly Dictionary<string, Stopwatch> stopwatches = new Dictionary<string, Stopwatch>();
        private List<EvidenceMessage> _evidenceMessages = new List<EvidenceMessage>();
        public List<EvidenceMessage> EvidenceMessages
        {
            get { return _evidenceMessages; }
        }

        public int TargetWidth { get; set; }
        public int TargetHeight { get; set; }
        // Other names of the target size (RasterizeShapeElement.CutEdgeAndFill reads them).
        public int Width => TargetWidth;
        public int Height => TargetHeight;

        // The raster the shape rasterizer's elements write the form into.
        private KVV raster;
        public KVV Raster => raster ?? (raster = new KVV(this));
        // The readable rasterizer piece's name of the raster (ShapeElementRasterizer's ams.Needles).
        public KVV Needles => Raster;

        /// <summary>The readable pieces' name of the evidence messages (both forms are called).</summary>
        public List<EvidenceMessage> Messages => EvidenceMessages;

        /// <summary>Whether the shape elements' cells get their knitting elements (ShapeGroup's ResolveKnittingElements); kept as set.</summary>
        public bool ResolveKnittingElements { get; set; }

        /// <summary>Whether a resolved element's key is written back to the line it came from (ShapeGroup); kept as set.</summary>
        public bool StoreResolvedKnittingElements { get; set; }

        /// <summary>Whether the raster is knitted on every other needle (ShapeElementRasterizer writes only even columns then); kept as set.</summary>
        public bool IsHalfGauge { get; set; }

        private RasterizeOutput output;

        /// <summary>What RasterizeShape puts out: messages and the info center's cells.</summary>
        public RasterizeOutput Output => output ?? (output = new RasterizeOutput(this));

        /// <summary>RasterizeShape's names of the raster and its size (both forms are called).</summary>
        public KVV Knitting => Raster;

        public int ColumnCount => Width;

        public int RowCount => Height;

        // RasterizeShape's switches: the wobble control, the fade-out on the needle beds' boundaries,
        // and whether the output is collected; kept as set.
        public bool WobbleControlEnabled { get; set; }
        public bool BoundaryFadeOutEnabled { get; set; }
        public bool IsCollectingOutput { get; set; }

        /// <summary>The rasterizer's settings (ShapeGroup's default knitting element).</summary>
        public RasterizeSettings Settings { get; } = new RasterizeSettings();

        /// <summary>How the shape is rasterized (ShapeGroup: default, preview, outline); default until set.</summary>
        public RasterizeMode Mode { get; set; }

        // What the shape's lines hold, as ShapeGroup finds them; kept as set.
        public bool HasBinding { get; set; }
        public bool HasPocket { get; set; }
        public bool HasCutLines { get; set; }
        public bool HasButtonholes { get; set; }
        public bool HasOverlays { get; set; }
        public bool HasIntarsia { get; set; }

        /// <summary>RasterizeShapeElement.CutEdgeAndFill's name of the raster (its fills' central line data).</summary>
        public KVV RasterData => Raster;

        /// <summary>Whether the raster covers both halves of a symmetric shape (RasterizeShapeElement.CutEdgeAndFill doubles an anchor's X then); kept as set.</summary>
        public bool IsSymmetric { get; set; }

        // The catalog of the knitting elements and needle actions the rasterizer's fills and widenings take.
        public ElementCatalog ElementCatalog { get; set; }

        public int HighestWrittenColumn { get; set; }

        public bool IsLocalizeKnittingElementKeys { get; set; }

        /// <summary>Whether a fill's id reference is replaced by the key it resolves to (ShapeElementRasterizer); kept as set.</summary>
        public bool UpdateReferences { get; set; }

        /// <summary>Whether the machine closes with a finishing (the action shape piece then gives a section its module key); kept as set.</summary>
        public bool UseClosingFinishing { get; set; }

        // The positions the action shape piece gives the needles of its body rows (by needle); kept as set.
        public Dictionary<int, int> PositionsX { get; } = new Dictionary<int, int>();
        public Dictionary<int, int> PositionsY { get; } = new Dictionary<int, int>();
        public void SetPositionX(int position, int needle) { PositionsX[needle] = position; }
        public void SetPositionY(int position, int needle) { PositionsY[needle] = position; }

        public void MergeEvidenceMessages()
        {
            // Keeps one message per hash code, so two messages with equal GetHashCode collapse
            // into one even if they differ otherwise; the list is replaced, not edited in place.
            _evidenceMessages = _evidenceMessages.ToHashSet(x => x.GetHashCode()).ToList();
        }

        public FormCreationWorkingMode CurrentWorkingMode { get; set; }
        public IKnittingElementsDataPresenter CurrentKePePresenter { get; set; }
        public bool Is1x1Technic { get; set; }
        public bool IsNarrowingInLineOfShape { get; set; }
        public bool IsBindOffInLineOfShape { get; set; }
        public bool IsWideningInLineOfShape { get; set; }
        public bool IsImitatedNeckProcessing { get; set; }
        public bool IsGoreInLineOfShape { get; set; }
        public bool IsRangeAttributeInLineOfShape { get; set; }

        public void StartStopWatch(string id)
        {
            // Dictionary.Add throws if the id is already timing, so each id can be started only
            // once per instance.
            stopwatches.Add(id, Stopwatch.StartNew());
            stopwatches[id].Start();
        }
        public void StopLastMeasurement(string id)
        {
            // Throws KeyNotFoundException unless StartStopWatch was called with the same id first.
            stopwatches[id].Stop();
            Debug.WriteLine(id + " END: " + stopwatches[id].ElapsedMilliseconds);
        }
    }
}
