/*
 * Turns one single shape into a knitted form. Every public create method builds a fresh conversion
 * context, rasterizes the shape with RasterizeSingleShape, and then writes the results back:
 * per-line reference data, the committed target raster, and a PNG thumbnail. The synchronous
 * CreateForm overloads and their Begin counterparts go through the private J method, or for the
 * element variant through the element CreateForm. The Begin variants run that work in a task
 * started from CMR.J(). The context field is checked before anything else is set, so an instance
 * that already holds a context throws instead of starting another conversion. Errors, AllElements
 * and MarksWithoutLines read from that context afterwards.
 */
namespace A
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.KnittingElement;
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Data.PatternData.PatternElement;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.Native;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    internal sealed partial class ShapeToForm : IShapeToForm
    {
        private readonly Dictionary<Key16, System.Threading.ManualResetEvent> waitHandles = new Dictionary<Key16, System.Threading.ManualResetEvent>();

        /// <summary>
        /// The conversion context for this instance's run. Both create paths throw while it is set,
        /// and it is assigned only after the new context is fully configured. Errors dereferences
        /// it directly, so reading Errors before any run fails on the null field.
        /// </summary>
        private OVV context;

        private bool isThumbnailUpdateDisabled;

        private bool isRasteringWithSubKeys;

        /// <summary>
        /// Handed to converter.Commit only on the J path, and only when a target raster was
        /// supplied.
        /// </summary>
        private Guid? pickupAfterPressOff;

        public ShapeToForm()
        { }

        /// <summary>
        /// Fills each shape-line reference with the keys, raster positions, per-position offsets
        /// and hook position of the rasterized lines that belong to it. Lines of each element are
        /// grouped by a pair of values, and each group is matched to a table entry. Groups without
        /// a match keep appending to the buffers of the last matched entry in the same element, and
        /// that entry is written again after each such group. Lines left without offset data
        /// afterwards get empty arrays.
        /// </summary>
        private void UpdateShapeLineReferences()
        {
            // With no value behind MQX.J(AKZ.J(context)) there is no density source, so no
            // reference is touched, not even the empty-array pass at the end.
            if (MQX.J(AKZ.J(context)) == null)
            {
                return;
            }

            // Reference density used as the numerator of the per-line scale factors below.
            double baseDensity = HAE.J(CAE.J(SOX.J(MQX.J(AKZ.J(context)))));

            // Density rows are looked up by each line's density key. Shape-line references come
            // from the context's own table, and their table kinds come from CUJ.J.
            var densityTable = CZR.J(SOX.J(MQX.J(AKZ.J(context)))).TableOfRef<ITableRefStitchDensity>((TableKind)CUJ.J(65360));
            var shapeLineTable = CZR.J(AKZ.J(context)).TableOfRef<ITableRefShapeLine>((TableKind)CUJ.J(65364));
            RasterizeShapeElement[] elements = CEZ.J(context).GetElements();
            // Declared outside all loops. Each position overwrites it before it is appended, so no
            // value carries over between positions.
            var offset = default(Position<double>);

            // Start, bound and step of this element loop come from CUJ.J and elements.Length.
            for (int index = CUJ.J(65368); index < elements.Length; index += CUJ.J(65408))
            {
                RasterizeShapeElement element = elements[index];
                ITableItemRefShapeLine mainShapeLine = null;
                List<Key16> keys = null;
                List<Position<int>> positions = null;
                List<Position<double>> offsets = null;
                Position<int> hookPosition = BJN.J();

                // The grouping key is built by RPHH.J from the TEZ and HYZ values of each line's
                // HEZ data. The same two values are compared against reference entries below.
                var groups = WAE.J(element.Lines.GroupBy(shapeLine => RPHH.J(TEZ.J(HEZ.J(shapeLine)), HYZ.J(HEZ.J(shapeLine)))));
                try
                {
                    while (MUJ.J(groups))
                    {
                        var groupedShapeLines = BPE.J(groups);
                        // Finds the first reference that is not flagged by JYZ and whose TEZ and
                        // HYZ equal the group key. For entries that fail the first test, the
                        // result comes from the CUJ.J value.
                        var lineRef = shapeLineTable.FirstOrDefault(refLine =>
                        {
                            if (TEZ.J(refLine) == JPHH.J(DPHH.J(groupedShapeLines)) && !JYZ.J(refLine))
                            {
                                return HYZ.J(refLine) == VPHH.J(DPHH.J(groupedShapeLines));
                            }

                            return CUJ.J(441592) != 0;
                        });

                        // A match starts fresh key, position and offset lists and resets the hook.
                        // Without a match, lists are only created when none exist yet, so an
                        // unmatched group extends the previous match's lists.
                        if (lineRef != null)
                        {
                            mainShapeLine = lineRef;
                            keys = MTT.J();
                            positions = ZMN.J();
                            offsets = QBT.J();
                            hookPosition = BJN.J();
                        }
                        else if (keys == null)
                        {
                            keys = MTT.J();
                            positions = ZMN.J();
                            offsets = QBT.J();
                            hookPosition = BJN.J();
                        }

                        var shapeLines = DGZ.J(groupedShapeLines);
                        try
                        {
                            while (MUJ.J(shapeLines))
                            {
                                FVV shapeLine = VGZ.J(shapeLines);
                                // Every raster position of a line adds one key, one position and
                                // one offset, so the three lists always stay the same length.
                                var linePositions = UPE.J(OPE.J(shapeLine));
                                try
                                {
                                    while (MUJ.J(linePositions))
                                    {
                                        Position<int> position = GPE.J(linePositions);
                                        STT.J(keys, IAX.J(HEZ.J(shapeLine)));
                                        BYN.J(positions, position);
                                        // Default offset for the position: the GBN.J value of the
                                        // line data, paired with a value from CUJ.acqt.
                                        BBT.J(ref offset, GBN.J(HEZ.J(shapeLine)), CUJ.acqt(65372));
                                        Key16 densityKey = ANZ.J(HEZ.J(shapeLine));
                                        // A non-zero density key replaces the default with the
                                        // position scaled by reference density over the line's own
                                        // density. For example, with base 20, density X 10 and Y
                                        // 40, position (3, 8) gives offset (6, 2).
                                        if (densityKey.Key != 0)
                                        {
                                            var density = KPE.J(densityTable, ANZ.J(HEZ.J(shapeLine)));
                                            double scaleX = baseDensity / MPE.J(density);
                                            double scaleY = baseDensity / QPE.J(density);
                                            BBT.J(ref offset, position.X * scaleX, position.Y * scaleY);
                                        }

                                        RWX.J(offsets, offset);
                                    }
                                }
                                finally
                                {
                                    if (linePositions != null)
                                    {
                                        QUJ.J(linePositions);
                                    }
                                }

                                // If the count check on offsets gives zero after a line, one fixed
                                // offset is added, so a line with no positions still leaves an
                                // offset entry.
                                if (DWX.J(offsets) == 0)
                                {
                                    RWX.J(offsets, new Position<double>(CUJ.acqt(65380), CUJ.acqt(65388)));
                                }

                                // The hook X is the line's OGZ.J X minus a context width value
                                // from BEZ.J divided by a CUJ.J value. Below a bound it is raised
                                // by a fixed amount. Only the last line of the group decides the
                                // hook.
                                Position<int> start = OGZ.J(shapeLine);
                                int hookX = start.X - BEZ.J(context) / CUJ.J(65396);
                                Position<int> end = OGZ.J(shapeLine);
                                hookPosition = new Position<int>(hookX, end.Y);
                                if (hookPosition.X < CUJ.J(65400))
                                {
                                    hookPosition.X += CUJ.J(65404);
                                }
                            }
                        }
                        finally
                        {
                            if (shapeLines != null)
                            {
                                QUJ.J(shapeLines);
                            }
                        }

                        // Runs after every group once a match exists in this element. Unmatched
                        // later groups therefore rewrite the same reference with their added
                        // entries.
                        if (mainShapeLine != null)
                        {
                            // References flagged by JYZ that share the main line's TEZ value each
                            // get a slot with a blank position and the LPE.J offset. For unflagged
                            // entries, inclusion is decided by the CUJ.J value.
                            var otherLines = KMX.J(IPE.J(AKZ.J(context)).Where(refLine => JYZ.J(refLine)
                                                                                              ? TEZ.J(refLine) == TEZ.J(mainShapeLine)
                                                                                              : CUJ.J(441588) != 0));
                            try
                            {
                                while (MUJ.J(otherLines))
                                {
                                    ITableItemRefShapeLine otherLine = MMX.J(otherLines);
                                    // The ZTT.J membership test keeps a key from being added
                                    // twice, including keys the rasterized lines already supplied.
                                    if (!ZTT.J(keys, IAX.J(otherLine)))
                                    {
                                        STT.J(keys, IAX.J(otherLine));
                                        BYN.J(positions, BJN.J());
                                        RWX.J(offsets, LPE.J());
                                    }
                                }
                            }
                            finally
                            {
                                if (otherLines != null)
                                {
                                    QUJ.J(otherLines);
                                }
                            }

                            // Keys, positions, offsets and hook are stored on the main reference's
                            // data. The offset array is the one UpdateThumbnailFromViewModel later
                            // reads through ZPE.J.
                            NPE.J(RPE.J(mainShapeLine), SPE.J(keys));
                            XPE.J(RPE.J(mainShapeLine), FPE.J(positions));
                            TPE.J(RPE.J(mainShapeLine), EPE.J(offsets));
                            YPE.J(RPE.J(mainShapeLine), hookPosition);
                        }
                    }
                }
                finally
                {
                    if (groups != null)
                    {
                        QUJ.J(groups);
                    }
                }
            }

            // References whose JYZ flag equals the CUJ.J value and that still have no offset array
            // are given arrays sized by CUJ.J and a blank hook. Later readers of ZPE.J then see
            // arrays on them.
            var remainingLines = KMX.J(shapeLineTable.Where(refLine => (JYZ.J(refLine) ? 1 : 0) == CUJ.J(441596)));
            try
            {
                while (MUJ.J(remainingLines))
                {
                    ITableItemRefShapeLine bx = MMX.J(remainingLines);
                    if (ZPE.J(RPE.J(bx)) == null)
                    {
                        NPE.J(RPE.J(bx), new Key16[CUJ.J(65412)]);
                        XPE.J(RPE.J(bx), new Position<int>[CUJ.J(65416)]);
                        TPE.J(RPE.J(bx), new Position<double>[CUJ.J(65420)]);
                        YPE.J(RPE.J(bx), BJN.J());
                    }
                }
            }
            finally
            {
                if (remainingLines != null)
                {
                    QUJ.J(remainingLines);
                }
            }
        }

        /// <summary>
        /// Form without a target raster or floating pattern. J therefore skips Commit and CH, and
        /// the 1x1 flag comes from CUJ.J.
        /// </summary>
        public bool CreateForm(ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode)
        {
            return this.J(sourceSingleShape, workingMode, null, null, CUJ.J(65424) != 0);
        }

        /// <summary>
        /// Same call as the synchronous overload, run in the task started from CMR.J(). A throw
        /// from J, such as an already-set context, ends that task instead of reaching the caller
        /// directly.
        /// </summary>
        public Task<bool> BeginCreateForm(ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode)
        {
            return CMR.J().StartNew(() => this.J(sourceSingleShape, workingMode, null, null, CUJ.J(441608) != 0));
        }

        /// <summary>
        /// With a target raster, J also commits the result to it and runs CH to trim trailing rows.
        /// </summary>
        public bool CreateForm(ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode, IPatternElementData targetRaster)
        {
            return this.J(sourceSingleShape, workingMode, targetRaster, null, CUJ.J(65428) != 0);
        }

        public Task<bool> BeginCreateForm(ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode, IPatternElementData targetRaster)
        {
            return CMR.J().StartNew(() => this.J(sourceSingleShape, workingMode, targetRaster, null, CUJ.J(441612) != 0));
        }

        /// <summary>
        /// In program view with an IPatternData, the JKT.J flag read by AAE.J is saved, set to a
        /// CUJ.J value for the conversion, and put back afterwards. The restore is not in a finally
        /// block, so it happens only when J returns.
        /// </summary>
        public bool CreateFloatingForm(ISingleShape sourceSingleShape, IPatternElementData targetRaster, IKnittingElementsDataPresenter floatingPattern, bool is1x1Technic, FormCreationWorkingMode workingMode = FormCreationWorkingMode.ForSymbolView)
        {
            var wda = CUJ.J(65432) != 0;

            if (workingMode == FormCreationWorkingMode.ForProgramView)
            {
                if (floatingPattern is IPatternData)
                {
                    wda = AAE.J(JKT.J((IPatternData)floatingPattern));
                    PAE.J(JKT.J((IPatternData)floatingPattern), CUJ.J(65436) != 0);
                }
            }

            // In every other mode, and for presenters that are not IPatternData, J runs with the
            // flag untouched.
            var fry = this.J(sourceSingleShape, workingMode, targetRaster, floatingPattern, is1x1Technic);
            if (workingMode == FormCreationWorkingMode.ForProgramView && floatingPattern is IPatternData)
            {
                PAE.J(JKT.J((IPatternData)floatingPattern), wda);
            }

            return fry;
        }

        /// <summary>
        /// Task form of CreateFloatingForm with the same save, set and restore around J, all inside
        /// the task body.
        /// </summary>
        public Task<bool> BeginCreateFloatingForm(ISingleShape sourceSingleShape, IPatternElementData targetRaster, IKnittingElementsDataPresenter floatingPattern, bool is1x1Technic, FormCreationWorkingMode workingMode = FormCreationWorkingMode.ForSymbolView)
        {
            return CMR.J().StartNew(() =>
            {
                var wda = CUJ.J(441616) != 0;

                if (workingMode == FormCreationWorkingMode.ForProgramView)
                {
                    if (floatingPattern is IPatternData)
                    {
                        wda = AAE.J(JKT.J((IPatternData)floatingPattern));
                        PAE.J(JKT.J((IPatternData)floatingPattern), CUJ.J(441620) != 0);
                    }
                }

                var fry = this.J(sourceSingleShape, workingMode, targetRaster, floatingPattern, is1x1Technic);
                if (workingMode == FormCreationWorkingMode.ForProgramView && floatingPattern is IPatternData)
                {
                    PAE.J(JKT.J((IPatternData)floatingPattern), wda);
                }

                return fry;
            });
        }

        /// <summary>
        /// The element variant is handed to NPHH.J together with this instance, inside the CMR.J()
        /// task.
        /// </summary>
        public Task<bool> BeginCreateForm(ISingleShape sourceSingleShape, IShapeElement sourceShapeElement, FormCreationWorkingMode workingMode)
        {
            return CMR.J().StartNew(() => NPHH.J(this, sourceSingleShape, sourceShapeElement, workingMode));
        }

        /// <summary>
        /// Renders the rasterized lines into a fixed-size PNG and stores it on the DHT.J object of
        /// the context. It returns at once when FAE.J reports that object's check as true.
        /// </summary>
        private void UpdateThumbnailFromLines()
        {
            if (FAE.J(DHT.J(AKZ.J(context))))
            {
                return;
            }

            var size = default(Dimension<int>);
            // Thumbnail space is sized from two values of the context's AKZ.J object, not from the
            // bounding box.
            FYN.J(ref size, YWE.J(AKZ.J(context)), EAE.J(AKZ.J(context)));
            DrawingVisual visual = IHY.J();
            DrawingContext drawingContext = LHY.J(visual);
            Pen pen = XER.J();
            TER.J(pen, ZAE.J());
            MZR.J(pen, CUJ.acqt(65440));

            double scaleX, scaleY, offsetX, offsetY;
            // Widths above the CUJ.J bound are scaled by a CUJ.acqt value divided by the width, so
            // the whole width maps onto that value. Narrower shapes keep a fixed scale and are
            // offset by a share of the leftover space, a CUJ.J value minus the width. Height is
            // handled the same way.
            if (size.Width > CUJ.J(65448))
            {
                scaleX = CUJ.acqt(65452) / size.Width;
                offsetX = CUJ.acqt(65460);
            }
            else
            {
                scaleX = CUJ.acqt(65468);
                offsetX = (CUJ.J(65476) - size.Width) / CUJ.acqt(65480) + CUJ.acqt(65488);
            }

            if (size.Height > CUJ.J(65496))
            {
                scaleY = CUJ.acqt(65500) / size.Height;
                offsetY = CUJ.acqt(65508);
            }
            else
            {
                scaleY = CUJ.acqt(65516);
                offsetY = (CUJ.J(65524) - size.Height) / CUJ.acqt(65528) + CUJ.acqt(65536);
            }

            // Fills the background rectangle before any line is drawn.
            SHY.J(drawingContext, EKR.J(), null, new Rect(CUJ.acqt(65544), CUJ.acqt(65552), CUJ.acqt(65560), CUJ.acqt(65568)));

            var lines = XAE.J(NAE.J(this));
            try
            {
                while (MUJ.J(lines))
                {
                    IRasterizeShapeLine line = TAE.J(lines);
                    Position<int> start = RAE.J(line);
                    int startX = (int)(start.X * scaleX + offsetX);
                    // Y is measured from the top as size.Height minus the raster Y, so rows going
                    // up in the raster go up in the image. The int casts truncate the scaled
                    // values.
                    int startY = (int)((size.Height - RAE.J(line).Y) * scaleY + offsetY);
                    Position<int> end = YAE.J(line);
                    int endX = (int)(end.X * scaleX + offsetX);
                    int endY = (int)((size.Height - YAE.J(line).Y) * scaleY + offsetY);
                    // Each line is drawn as a step: a vertical stroke at the start X from start Y
                    // to end Y, then a horizontal stroke to the end X.
                    JAE.J(drawingContext, pen, new Point(startX, startY), new Point(startX, endY));
                    JAE.J(drawingContext, pen, new Point(startX, endY), new Point(endX, endY));
                }
            }
            finally
            {
                if (lines != null)
                {
                    QUJ.J(lines);
                }
            }

            DAE.J(drawingContext);
            // The visual is rendered into a bitmap whose size and DPI come from CUJ, PNG encoded
            // into a memory stream, and passed to VAE.J. The stream is released in the finally
            // block.
            RenderTargetBitmap bitmap = XHY.J(CUJ.J(65576), CUJ.J(65580), CUJ.acqt(65584), CUJ.acqt(65592), WXX.J());
            THY.J(bitmap, visual);
            PngBitmapEncoder encoder = IZX.J();
            LZX.J(encoder, (PngInterlaceOption)CUJ.J(65600));
            EZX.J(SZX.J(encoder), FZX.J(bitmap));
            System.IO.MemoryStream stream = ZZX.J();
            try
            {
                NZX.J(encoder, stream);
                VAE.J(DHT.J(AKZ.J(context)), XZX.J(stream), CUJ.J(65604) != 0);
            }
            finally
            {
                if (stream != null)
                {
                    QUJ.J(stream);
                }
            }
        }

        /// <summary>
        /// Builds a thumbnail from the view model of the shape whose key matches the one VHT.J
        /// gives for the context's DHT.J object. It returns when there is no such shape. Lines are
        /// chained from their offset arrays, fitted into a square, and drawn with DrawThumbnail.
        /// </summary>
        private void UpdateThumbnailFromViewModel()
        {
            if (FAE.J(DHT.J(AKZ.J(context))))
            {
                return;
            }

            var singleShape = JVE.J(QOJ.J(Lanvemex.DependencyInjectionFactory.GetInstance<IFactory>(), MQX.J(AKZ.J(context))))
                .SelectMany(sizeItem => NJF.J(sizeItem))
                .FirstOrDefault(shapeViewModel =>
                {
                    Key16 key = AOE.J(HWX.J(shapeViewModel));
                    return LJR.J(ref key, VHT.J(DHT.J(AKZ.J(context))));
                });
            // No matching view model means no segments, so nothing is drawn or saved.
            if (singleShape == null)
            {
                return;
            }

            List<Tuple<Point, Point>> segments = DVE.J();
            List<Point> markers = VVE.J();

            var shapeElements = FBT.J(SBT.J(singleShape));
            try
            {
                while (MUJ.J(shapeElements))
                {
                    // Only lines that UJS.J accepts take part. They are split by the byte KWX.J
                    // returns into two side groups.
                    var includedLines = AHX.J(EBT.J(shapeElements)).Where(lineViewModel => UJS.J(lineViewModel)).ToList();
                    // The first group is ordered by GOWH.J ascending and the second by GOWH.J
                    // descending. Concatenating them walks up one side and back down the other.
                    var firstLines = includedLines.Where(lineViewModel => (byte)KWX.J(lineViewModel) == CUJ.J(441600))
                                                  .OrderBy(lineViewModel => GOWH.J(lineViewModel));
                    var secondLines = includedLines.Where(lineViewModel => (byte)KWX.J(lineViewModel) == CUJ.J(441604))
                                                   .OrderBy(lineViewModel => GOWH.J(lineViewModel))
                                                   .Reverse();
                    var orderedLines = AVE.J(firstLines.Concat(secondLines).ToList());
                    try
                    {
                        while (MAE.J(ref orderedLines))
                        {
                            var lineViewModel = PVE.J(ref orderedLines);
                            Position<double> end = CVE.J(HVE.J(lineViewModel));
                            Position<double>[] lineOffsets = ZPE.J(RPE.J(HVE.J(lineViewModel)));
                            if (lineOffsets != null)
                            {
                                Position<double> start = end;
                                // Walks the offset array from its end towards its start, applying
                                // WVE.J to each offset, to reach the segment start from the line
                                // end. Lines without an array add no segment.
                                for (int index = lineOffsets.Length - CUJ.J(65608); index >= CUJ.J(65616); index -= CUJ.J(65612))
                                {
                                    start = WVE.J(start, lineOffsets[index]);
                                }

                                OAE.J(segments, BAE.J(GAE.J(start), GAE.J(end)));
                                // When UAE.J is true, the line end also becomes a vertex of the
                                // marker polygon drawn by DrawThumbnail.
                                if (UAE.J(lineViewModel))
                                {
                                    KAE.J(markers, GAE.J(end));
                                }
                            }
                        }
                    }
                    finally
                    {
                        orderedLines.Dispose();
                    }
                }
            }
            finally
            {
                if (shapeElements != null)
                {
                    QUJ.J(shapeElements);
                }
            }

            // Bounds are taken over both endpoints of every segment. width and height are the
            // spans between max and min.
            var allPoints = segments.Select(segment => TVE.J(segment)).Concat(segments.Select(segment => RVE.J(segment)));
            Point max = QAE.J(allPoints);
            Point min = IAE.J(allPoints);
            double width = CIR.J(ref max) - CIR.J(ref min);
            double height = WIR.J(ref max) - WIR.J(ref min);
            // One factor is used for both axes, derived from the span pair through SCR.J, so the
            // aspect ratio is kept.
            double scaleFactor = CUJ.acqt(65620) / SCR.J(width, height);
            var shiftOffset = new Point(CIR.J(ref min), WIR.J(ref min));
            var centerOffset = default(Point);
            // The narrower axis is centred from the space left after scaling. The other axis only
            // gets a fixed CUJ.acqt shift.
            if (width < height)
            {
                SAE.J(ref centerOffset, (CUJ.acqt(65628) - width * scaleFactor) / CUJ.acqt(65636));
                LAE.J(ref centerOffset, WIR.J(ref centerOffset) + CUJ.acqt(65644));
            }
            else
            {
                LAE.J(ref centerOffset, (CUJ.acqt(65652) - height * scaleFactor) / CUJ.acqt(65660) - CUJ.acqt(65668));
                SAE.J(ref centerOffset, CIR.J(ref centerOffset) + CUJ.acqt(65676));
            }

            // Every point is shifted by min, scaled, offset and rounded to the CUJ.J digit count,
            // so segments and markers keep their positions relative to each other.
            var transformedSegments = segments.Select(segment => BAE.J(TransformPoint(TVE.J(segment), shiftOffset, scaleFactor, centerOffset, CUJ.J(441624)),
                                                                        TransformPoint(RVE.J(segment), shiftOffset, scaleFactor, centerOffset, CUJ.J(441628))))
                                              .ToList();
            var transformedMarkers = markers.Select(marker => TransformPoint(marker, shiftOffset, scaleFactor, centerOffset, CUJ.J(441632))).ToList();
            // Draw size and save size both come from CUJ.J.
            DrawingVisual visual = DrawThumbnail(CUJ.J(65684), transformedMarkers, transformedSegments);
            SaveThumbnail(CUJ.J(65688), visual);
        }

        /// <summary>
        /// Paints a square background of the given size, then fills the polygon through the markers
        /// with the checker brush. Segments are stroked last, on top of it.
        /// </summary>
        private static DrawingVisual DrawThumbnail(int size, List<Point> markers, List<Tuple<Point, Point>> segments)
        {
            DrawingVisual visual = IHY.J();
            DrawingContext drawingContext = LHY.J(visual);
            Pen pen = XER.J();
            TER.J(pen, ZAE.J());
            MZR.J(pen, CUJ.acqt(65692));
            SHY.J(drawingContext, DGY.J(), null, new Rect(CUJ.acqt(65700), CUJ.acqt(65708), size, size));

            // The polygon is only built when at least one marker exists. markers.First() would
            // fail on an empty list.
            if (markers.Any())
            {
                StreamGeometry geometry = IVE.J();
                StreamGeometryContext geometryContext = LVE.J(geometry);
                try
                {
                    // The figure starts at the first marker, and the polyline then runs through
                    // all markers, including the first one again.
                    SVE.J(geometryContext, markers.First(), CUJ.J(65716) != 0, CUJ.J(65720) != 0);
                    FVE.J(geometryContext, markers, CUJ.J(65724) != 0, CUJ.J(65728) != 0);
                }
                finally
                {
                    if (geometryContext != null)
                    {
                        QUJ.J(geometryContext);
                    }
                }

                // The geometry is passed to FHY.J once the stream context is released and before
                // it is drawn.
                FHY.J(geometry);
                DrawingBrush brush = CreateCheckerBrush();
                ZVE.J(drawingContext, brush, EVE.J(ZAE.J(), CUJ.acqt(65732)), geometry);
            }

            // Segments are stroked in list order with the same pen as the background pass.
            var segmentEnumerator = NVE.J(segments);
            try
            {
                while (YVE.J(ref segmentEnumerator))
                {
                    Tuple<Point, Point> segment = XVE.J(ref segmentEnumerator);
                    JAE.J(drawingContext, pen, TVE.J(segment), RVE.J(segment));
                }
            }
            finally
            {
                segmentEnumerator.Dispose();
            }

            DAE.J(drawingContext);
            return visual;
        }

        /// <summary>
        /// Renders a size-by-size square bitmap of the visual and stores its PNG bytes through
        /// VAE.J on the context's DHT.J object, the same target UpdateThumbnailFromLines writes.
        /// </summary>
        private void SaveThumbnail(int size, Visual visual)
        {
            RenderTargetBitmap bitmap = XHY.J(size, size, CUJ.acqt(65740), CUJ.acqt(65748), WXX.J());
            THY.J(bitmap, visual);
            PngBitmapEncoder encoder = IZX.J();
            LZX.J(encoder, (PngInterlaceOption)CUJ.J(65756));
            EZX.J(SZX.J(encoder), FZX.J(bitmap));
            System.IO.MemoryStream stream = ZZX.J();
            try
            {
                NZX.J(encoder, stream);
                VAE.J(DHT.J(AKZ.J(context)), XZX.J(stream), CUJ.J(65760) != 0);
            }
            finally
            {
                if (stream != null)
                {
                    QUJ.J(stream);
                }
            }
        }

        /// <summary>
        /// Builds a tiling brush from two square cells of the CUJ.J size, the second placed one
        /// cell to the right of the first. The viewport, mapping mode and tile mode come from the
        /// calls below. Because it is internal static, it needs no instance or context.
        /// </summary>
        internal static DrawingBrush CreateCheckerBrush()
        {
            DrawingBrush brush = BVE.J();
            DrawingGroup drawingGroup = WZR.J();
            SolidColorBrush firstBrush = OVE.J();
            SolidColorBrush secondBrush = DGY.J();
            int cellSize = CUJ.J(65764);
            VZR.J(DZR.J(drawingGroup), QZR.J(firstBrush, null, UVE.J(new Rect(CUJ.acqt(65768), CUJ.acqt(65776), cellSize, cellSize))));
            VZR.J(DZR.J(drawingGroup), QZR.J(secondBrush, null, UVE.J(new Rect(cellSize, CUJ.acqt(65784), cellSize, cellSize))));
            // The tile rectangle is one cell wide and one cell high.
            GVE.J(brush, new Rect(CUJ.acqt(65792), CUJ.acqt(65800), cellSize, cellSize));
            KVE.J(brush, drawingGroup);
            MVE.J(brush, (BrushMappingMode)CUJ.J(65808));
            QVE.J(brush, (TileMode)CUJ.J(65812));
            return brush;
        }

        /// <summary>
        /// Nesting order matters: the shift is applied first, then the scale factor, then the
        /// centre offset, then HDE.J, and finally WDE.J with the digit count.
        /// </summary>
        private static Point TransformPoint(Point point, Point shiftOffset, double scaleFactor, Point centerOffset, int digits)
        {
            return WDE.J(HDE.J(CDE.J(PDE.J(ADE.J(point, shiftOffset), scaleFactor), centerOffset)), digits);
        }

        /// <summary>
        /// Same step-line rendering as UpdateThumbnailFromLines, with three differences. The size
        /// comes from the caller, coordinates stay as doubles without truncation, and the PNG bytes
        /// go to the shape element through VDE.J instead of the context's DHT.J object.
        /// </summary>
        private void UpdateElementThumbnail(IShapeElement shapeElement, int width, int height)
        {
            var size = default(Dimension<int>);
            FYN.J(ref size, width, height);
            DrawingVisual visual = IHY.J();
            DrawingContext drawingContext = LHY.J(visual);
            Pen pen = XER.J();
            TER.J(pen, ZAE.J());
            MZR.J(pen, CUJ.acqt(65816));

            double scaleX, scaleY, offsetX, offsetY;
            if (size.Width > CUJ.J(65824))
            {
                scaleX = CUJ.acqt(65828) / size.Width;
                offsetX = CUJ.acqt(65836);
            }
            else
            {
                scaleX = CUJ.acqt(65844);
                offsetX = (CUJ.J(65852) - size.Width) / CUJ.acqt(65856) + CUJ.acqt(65864);
            }

            if (size.Height > CUJ.J(65872))
            {
                scaleY = CUJ.acqt(65876) / size.Height;
                offsetY = CUJ.acqt(65884);
            }
            else
            {
                scaleY = CUJ.acqt(65892);
                offsetY = (CUJ.J(65900) - size.Height) / CUJ.acqt(65904) + CUJ.acqt(65912);
            }

            SHY.J(drawingContext, EKR.J(), null, new Rect(CUJ.acqt(65920), CUJ.acqt(65928), CUJ.acqt(65936), CUJ.acqt(65944)));

            var lines = XAE.J(NAE.J(this));
            try
            {
                while (MUJ.J(lines))
                {
                    IRasterizeShapeLine line = TAE.J(lines);
                    Position<int> start = RAE.J(line);
                    double startX = start.X * scaleX + offsetX;
                    double startY = (size.Height - RAE.J(line).Y) * scaleY + offsetY;
                    Position<int> end = YAE.J(line);
                    double endX = end.X * scaleX + offsetX;
                    double endY = (size.Height - YAE.J(line).Y) * scaleY + offsetY;
                    JAE.J(drawingContext, pen, new Point(startX, startY), new Point(startX, endY));
                    JAE.J(drawingContext, pen, new Point(startX, endY), new Point(endX, endY));
                }
            }
            finally
            {
                if (lines != null)
                {
                    QUJ.J(lines);
                }
            }

            DAE.J(drawingContext);
            RenderTargetBitmap bitmap = XHY.J(CUJ.J(65952), CUJ.J(65956), CUJ.acqt(65960), CUJ.acqt(65968), WXX.J());
            THY.J(bitmap, visual);
            PngBitmapEncoder encoder = IZX.J();
            LZX.J(encoder, (PngInterlaceOption)CUJ.J(65976));
            EZX.J(SZX.J(encoder), FZX.J(bitmap));
            System.IO.MemoryStream stream = ZZX.J();
            try
            {
                NZX.J(encoder, stream);
                VDE.J(shapeElement, XZX.J(stream), CUJ.J(65980) != 0);
            }
            finally
            {
                if (stream != null)
                {
                    QUJ.J(stream);
                }
            }
        }

        /// <summary>
        /// Rasterizes one shape element only to render its thumbnail. It sets no target, size or
        /// marks, runs none of the write, render or commit steps, and does not update line
        /// references.
        /// </summary>
        public bool CreateForm(ISingleShape sourceSingleShape, IShapeElement sourceShapeElement, FormCreationWorkingMode workingMode)
        {
            // The same guard as J: any context already on this instance makes the call throw
            // before anything changes.
            if (context != null)
            {
                throw WVY.J(HUJ.J(71088));
            }

            OVV newContext = new OVV();
            QJE.J(newContext, sourceSingleShape);
            KJE.J(newContext, workingMode);
            context = newContext;

            // The element is passed to the rasterizer, so the bounding box below is that of the
            // element's form.
            RasterizeSingleShape converter = new RasterizeSingleShape(context, sourceShapeElement);

            ShapeBoundingBox rect = GetBoundingBox();

            var vector = default(Position<int>);

            // When left or bottom falls under its bound, both components of the shift are applied.
            // Left then equals the value CUJ.J(66212) gives and bottom the value CUJ.J(66216)
            // gives, even on an axis that was not out of range.
            if (rect.left < CUJ.J(66204) || rect.bottom < CUJ.J(66208))
            {
                // Each side the converter reports through AJE.J or PJE.J is moved by the same
                // vector. Marks are not moved on this path.
                MCX.J(ref vector, CUJ.J(66212) - rect.left, CUJ.J(66216) - rect.bottom);

                if (AJE.J(converter))
                {
                    converter.Move((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)CUJ.J(66220), vector);
                }

                if (PJE.J(converter))
                {
                    converter.Move((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)CUJ.J(66224), vector);
                }

                // The box was read before the move, so it is shifted by hand to stay in step with
                // the moved geometry.
                rect.left += vector.X;
                rect.right += vector.X;
                rect.bottom += vector.Y;
                rect.top += vector.Y;
            }

            converter.AH();

            var width = FGZ.J(rect);
            var height = EGZ.J(rect);

            // Each side present reduces the thumbnail width by one CUJ.J amount and each missing
            // side by another. The height always loses a fixed CUJ.J amount.
            var thumbnailWidth = width - (AJE.J(converter) ? CUJ.J(66232) : CUJ.J(66228)) - (PJE.J(converter) ? CUJ.J(66240) : CUJ.J(66236));
            var thumbnailHeight = height - CUJ.J(66244);

            // The thumbnail is only produced when TDE.J gives false for this instance.
            if (!TDE.J(this))
                UpdateElementThumbnail(sourceShapeElement, thumbnailWidth, thumbnailHeight);

            return CUJ.J(66248) != 0;
        }

        public bool IsThumbnailUpdateDisabled { get => isThumbnailUpdateDisabled; set => isThumbnailUpdateDisabled = value; }
        public bool IsRasteringWithSubKeys { get => isRasteringWithSubKeys; set => isRasteringWithSubKeys = value; }
        public Guid? PickupAfterPressOff { get => pickupAfterPressOff; set => pickupAfterPressOff = value; }

        public IEnumerable<IEvidenceMessageBase> Errors => context.EvidenceMessages.AsEnumerable();

        /// <summary>
        /// Lazy sequence: both the null test and the line read run when it is enumerated, not when
        /// the property is read.
        /// </summary>
        public IEnumerable<IRasterizeShapeLine> AllLines
        {
            get
            {
                if (CEZ.J(context) == null)
                {
                    yield break;
                }

                foreach (var line in CEZ.J(context).GetLines())
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Reads the marks straight from CEZ.J(context), with no null test like the one in
        /// AllLines.
        /// </summary>
        public IEnumerable<IRasterizeShapeMark> MarksWithoutLines => CEZ.J(context).Marks;

        /// <summary>
        /// The conversion that every CreateForm form but the element's hands on to: the same
        /// one-shot context with the target, floating pattern and technique set, the whole shape's
        /// rasterizer, moved as the element's form moves it, its raster sized by the box, then the
        /// rasterizer's own steps in the order their names give (marks placed, elements and marks
        /// written, drawn, range attributes marked, the target given the start and trimmed), the
        /// references and the thumbnail updated.
        /// </summary>
        private bool J(ISingleShape sourceSingleShape, FormCreationWorkingMode workingMode, IPatternElementData targetRaster, IKnittingElementsDataPresenter floatingPattern, bool is1x1Technic)
        {
            if (context != null)
            {
                throw WVY.J(HUJ.J(71088));
            }

            OVV newContext = new OVV();
            QJE.J(newContext, sourceSingleShape);
            KJE.J(newContext, workingMode);
            // Only this path stores the target, the floating presenter and the 1x1 flag on the
            // context.
            newContext.CurrentTargetPatternElement = targetRaster;
            newContext.CurrentKePePresenter = floatingPattern;
            newContext.Is1x1Technic = is1x1Technic;
            context = newContext;

            RasterizeSingleShape converter = new RasterizeSingleShape(context);
            ShapeBoundingBox rect = GetBoundingBox();
            var vector = default(Position<int>);
            if (rect.left < CUJ.J(66204) || rect.bottom < CUJ.J(66208))
            {
                MCX.J(ref vector, CUJ.J(66212) - rect.left, CUJ.J(66216) - rect.bottom);
                if (AJE.J(converter))
                {
                    converter.Move((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)CUJ.J(66220), vector);
                }

                if (PJE.J(converter))
                {
                    converter.Move((Lanvemex.Components.Data.PatternData.Shape.ShapeSide)CUJ.J(66224), vector);
                }

                // Unlike the element path, marks are moved with the sides, so they keep their
                // place relative to the shape.
                converter.MoveMarks(vector);
                rect.left += vector.X;
                rect.right += vector.X;
                rect.bottom += vector.Y;
                rect.top += vector.Y;
            }

            converter.AH();
            // The target size is taken from the box after any shift.
            context.TargetWidth = FGZ.J(rect);
            context.TargetHeight = EGZ.J(rect);
            converter.PlaceMarks();
            converter.Write();
            converter.Render();
            converter.UpdateRangeAttributes();
            // Commit and the trailing-row trim in CH run only when there is a target raster to
            // write into.
            if (targetRaster != null)
            {
                converter.Commit(pickupAfterPressOff);
                CH();
            }

            // Line references are refreshed before the thumbnail is drawn, and whether or not a
            // target raster was given.
            UpdateShapeLineReferences();
            if (!TDE.J(this))
            {
                UpdateThumbnailFromLines();
            }

            return CUJ.J(66248) != 0;
        }

        /// <summary>
        /// Unlike AllLines, it reads CEZ.J(context).GetElements() with no null test.
        /// </summary>
        public IEnumerable<IRasterizeShapeElement> AllElements
        {
            get
            {
                foreach (var element in CEZ.J(context).GetElements())
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Reads the box from the rasterized data on the context, so it needs a context to exist.
        /// </summary>
        private ShapeBoundingBox GetBoundingBox()
        {
            return CEZ.J(context).GetBoundingBox();
        }

        /// <summary>
        /// Trims the state data of the context in two passes. First it walks back from the last row
        /// while each row's needle-action entry passes FCX.J, handing each such row to OJE.J. Then
        /// it passes the rows beyond the context's UJE.J length to GJE.J.
        /// </summary>
        public void CH()
        {
            var stateData = LHT.J(TFZ.J(context));

            // Rows are only checked when the QZT.J count is above the CUJ.J bound. The do-while
            // then checks at least one row.
            if (QZT.J(stateData) > CUJ.J(66260))
            {
                var row = QZT.J(stateData) - CUJ.J(66264);

                do
                {
                    var rowData = ICT.J(stateData, row);
                    // The first row whose needle action fails FCX.J ends the walk, so only a
                    // trailing run of passing rows is handled.
                    if (!FCX.J(rowData.GetOrDefault<INeedleDataNeedleAction>((NeedleDataKind)CUJ.J(66268))))
                        break;

                    OJE.J(stateData, rowData);
                    row -= CUJ.J(66272);
                } while (row > CUJ.J(66276));
            }

            // Computed after the first pass, so rows already handed to OJE.J are not counted again
            // if the count has changed.
            var tail = UET.J(stateData) - UJE.J(context) - CUJ.J(66280);

            // Only a positive excess beyond the CUJ.J bound reaches GJE.J, as a range that starts
            // tail rows before the end and is tail rows long.
            if (tail > CUJ.J(66284))
            {
                GJE.J(stateData, UET.J(stateData) - tail, tail, CUJ.J(66288) != 0);
            }
        }
    }
}
