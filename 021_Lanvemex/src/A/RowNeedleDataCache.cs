/*
 * Caches per-row needle data for one pattern element, so each row and data kind is loaded at most
 * once per matrixBuffer run. The constructor runs matrixBuffer, which takes a snapshot of the
 * rows, records height and width, and creates an empty slot array for each kind. Each getter fills
 * its row's slot from that row on first use, then reads its array from the cached entry. A few
 * getters instead hand out plain int buffers of height entries. UpdateKey later walks the rows and
 * passes every filled slot back with its row and kind, so it must run before matrixBuffer is
 * called again.
 */
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace A
{
    internal sealed class RowNeedleDataCache
    {
        /// <summary>
        /// The element whose rows are cached. It is fixed for the life of the instance, so every
        /// matrixBuffer run reloads from the same element.
        /// </summary>
        private readonly IPatternElementData patternElement;
        /// <summary>
        /// A snapshot of the element's rows taken by matrixBuffer. UpdateKey walks this array, and
        /// each lazy getter reads rows[rowIndex] when its slot is still empty.
        /// </summary>
        private IRowData[] rows;
        /// <summary>
        /// Per-row cache slots, one array per data kind. A slot stays null until the matching
        /// getter first loads that row, and UpdateKey handles only non-null slots.
        /// </summary>
        private INeedleDataShapeLineKeyLeftRw[] shapeLineKeyLeftRw;
        private INeedleDataShapeLineKeyRightRw[] shapeLineKeyRightRw;
        private INeedleDataShapeLineKeyTopRw[] shapeLineKeyTopRw;
        private INeedleDataShapeLineKeyBottomRw[] shapeLineKeyBottomRw;
        private INeedleDataNeedleActionRw[] needleActionFrontRw;
        private INeedleDataNeedleActionRw[] needleActionRearRw;
        private INeedleDataSymbolIdRw[] symbolIdRw;
        /// <summary>
        /// A plain int buffer per row, created on demand by getKeyByIndex. UpdateKey never reads
        /// these buffers or the other three int[][] fields, so their contents stay inside this
        /// class.
        /// </summary>
        private int[][] keKeys;
        private INeedleDataKeKeyRw[] keKeyRw;
        private INeedleDataKeOffsetXRw[] keOffsetXRw;
        private INeedleDataKeOffsetYRw[] keOffsetYRw;
        private INeedleDataShapeFlagsRw[] shapeFlagsRw;
        private INeedleDataFormModuleKeyRw[] formModuleKeyRw;
        private INeedleDataShapeFlagsL1Rw[] shapeFlagsL1Rw;
        private INeedleDataFormModuleKeyL1Rw[] formModuleKeyL1Rw;
        private INeedleDataColorIndexRw[] colorIndexFrontRw;
        private INeedleDataColorIndexRw[] colorIndexRearRw;
        /// <summary>
        /// A per-row int buffer handed out by getColorIndex. It is independent of colorIndexFrontRw
        /// and colorIndexRearRw.
        /// </summary>
        private int[][] colorIndexKeys;
        private INeedleDataStitchLengthIndexFrontRw[] stitchLengthIndexFrontRw;
        private int[][] stitchLengthIndexArrayFront;
        private INeedleDataStitchLengthIndexRearRw[] stitchLengthIndexRearRw;
        private int[][] stitchLengthIndexArrayRear;
        private INeedleDataStitchLengthSecondFrontRw[] stitchLengthSecondFrontRw;
        private INeedleDataStitchLengthSecondRearRw[] stitchLengthSecondRearRw;
        private INeedleDataRasterReferenceKeyRw[] rasterReferenceKeyRw;
        private INeedleDataJacquardKeyRw[] jacquardKeyRw;
        /// <summary>
        /// The length given to every int buffer created on demand.
        /// </summary>
        private int height;
        /// <summary>
        /// The number of slots in every cache array. Any rowIndex passed to a getter must be below
        /// it, as well as below rows.Length.
        /// </summary>
        private int width;

        /// <summary>
        /// The buffers are built right away, so a new instance is ready for the getters without a
        /// separate call.
        /// </summary>
        public RowNeedleDataCache(IPatternElementData patternElement)
        {
            this.patternElement = patternElement;
            
            matrixBuffer();
        }

        /// <summary>
        /// Re-reads rows, height and width and replaces every cache array with a fresh, empty one.
        /// Calling it again drops every loaded entry and int buffer. Anything not yet passed
        /// through UpdateKey is lost, and entries obtained earlier through getShapeLineKeyLeftRw
        /// and similar getters are no longer the ones UpdateKey handles.
        /// </summary>
        public void matrixBuffer()
        {
            // ToArray fixes the row set at this moment. Rows the element gains later are not seen
            // until matrixBuffer runs again.
            rows = VET.J(LHT.J(patternElement)).ToArray();
            height = UET.J(LHT.J(patternElement));
            width = QZT.J(LHT.J(patternElement));


            // Each cache array gets width slots but is indexed by row index. A row index at or
            // above width throws IndexOutOfRangeException in the getters.
            shapeLineKeyLeftRw = new INeedleDataShapeLineKeyLeftRw[width];
            shapeLineKeyRightRw = new INeedleDataShapeLineKeyRightRw[width];
            shapeLineKeyTopRw = new INeedleDataShapeLineKeyTopRw[width];
            shapeLineKeyBottomRw = new INeedleDataShapeLineKeyBottomRw[width];
            needleActionFrontRw = new INeedleDataNeedleActionRw[width];
            needleActionRearRw = new INeedleDataNeedleActionRw[width];
            symbolIdRw = new INeedleDataSymbolIdRw[width];
            keKeys = new int[width][];
            keKeyRw = new INeedleDataKeKeyRw[width];
            keOffsetXRw = new INeedleDataKeOffsetXRw[width];
            keOffsetYRw = new INeedleDataKeOffsetYRw[width];
            shapeFlagsRw = new INeedleDataShapeFlagsRw[width];
            formModuleKeyRw = new INeedleDataFormModuleKeyRw[width];
            shapeFlagsL1Rw = new INeedleDataShapeFlagsL1Rw[width];
            formModuleKeyL1Rw = new INeedleDataFormModuleKeyL1Rw[width];
            colorIndexFrontRw = new INeedleDataColorIndexRw[width];
            colorIndexRearRw = new INeedleDataColorIndexRw[width];
            colorIndexKeys = new int[width][];
            stitchLengthIndexFrontRw = new INeedleDataStitchLengthIndexFrontRw[width];
            stitchLengthIndexArrayFront = new int[width][];
            stitchLengthIndexRearRw = new INeedleDataStitchLengthIndexRearRw[width];
            stitchLengthIndexArrayRear = new int[width][];
            stitchLengthSecondFrontRw = new INeedleDataStitchLengthSecondFrontRw[width];
            stitchLengthSecondRearRw = new INeedleDataStitchLengthSecondRearRw[width];
            rasterReferenceKeyRw = new INeedleDataRasterReferenceKeyRw[width];
            jacquardKeyRw = new INeedleDataJacquardKeyRw[width];
        }

        /// <summary>
        /// For each row with a loaded entry, calls the helper matching the entry type (AYX.J,
        /// JBZ.J, DBZ.J, CBZ.J, VBZ.J, ABZ.J or PBZ.J) with true. It then passes the row, the
        /// entry's NeedleDataKind and the entry to YET.J.
        /// </summary>
        public void UpdateKey()
        {
            // The loop runs to rows.Length while reading width-sized arrays, so it needs
            // rows.Length to be no greater than width.
            for (int k = 0; k < rows.Length; k++)
            {
                var row = rows[k];
                // Each kind is checked separately. A row can have some kinds loaded and others
                // null; after a single getShapeLineKeyLeft call, for example, only the left
                // shape-line block runs for that row.
                if (shapeLineKeyLeftRw[k] != null)
                {
                    AYX.J(shapeLineKeyLeftRw[k], true);
                    YET.J(row, NeedleDataKind.ShapeLineKeyLeft, shapeLineKeyLeftRw[k]);
                }
                if (shapeLineKeyRightRw[k] != null)
                {
                    AYX.J(shapeLineKeyRightRw[k], true);
                    YET.J(row, NeedleDataKind.ShapeLineKeyRight, shapeLineKeyRightRw[k]);
                }
                if (shapeLineKeyTopRw[k] != null)
                {
                    AYX.J(shapeLineKeyTopRw[k], true);
                    YET.J(row, NeedleDataKind.ShapeLineKeyTop, shapeLineKeyTopRw[k]);
                }
                if (shapeLineKeyBottomRw[k] != null)
                {
                    AYX.J(shapeLineKeyBottomRw[k], true);
                    YET.J(row, NeedleDataKind.ShapeLineKeyBottom, shapeLineKeyBottomRw[k]);
                }
                if (needleActionFrontRw[k] != null)
                {
                    // Front and rear needle actions share the INeedleDataNeedleActionRw slot type
                    // and JBZ.J. Only the NeedleDataKind given to YET.J tells them apart.
                    JBZ.J(needleActionFrontRw[k], true);
                    YET.J(row, NeedleDataKind.NeedleActionsFront, needleActionFrontRw[k]);
                }
                if (needleActionRearRw[k] != null)
                {
                    JBZ.J(needleActionRearRw[k], true);
                    YET.J(row, NeedleDataKind.NeedleActionsRear, needleActionRearRw[k]);
                }
                if (symbolIdRw[k] != null)
                {
                    DBZ.J(symbolIdRw[k], true);
                    YET.J(row, NeedleDataKind.SymbolId, symbolIdRw[k]);
                }
                if (keKeyRw[k] != null)
                {
                    // KeKeys, FormModuleKey, FormModuleKeyL1 and JacquardKey all go through CBZ.J.
                    // These are the same four kinds whose getters return FKey16 arrays through
                    // EBZ.J.
                    CBZ.J(keKeyRw[k], true);
                    YET.J(row, NeedleDataKind.KeKeys, keKeyRw[k]);
                }
                if (keOffsetXRw[k] != null)
                {
                    // The X and Y offsets both use VBZ.J, and both of their getters return ushort
                    // arrays through FBZ.J.
                    VBZ.J(keOffsetXRw[k], true);
                    YET.J(row, NeedleDataKind.KeOffsetsX, keOffsetXRw[k]);
                }
                if (keOffsetYRw[k] != null)
                {
                    VBZ.J(keOffsetYRw[k], true);
                    YET.J(row, NeedleDataKind.KeOffsetsY, keOffsetYRw[k]);
                }
                if (shapeFlagsRw[k] != null)
                {
                    // ShapeFlags and ShapeFlagsL1 both use ABZ.J, matching their getters, which
                    // both read through SBZ.J.
                    ABZ.J(shapeFlagsRw[k], true);
                    YET.J(row, NeedleDataKind.ShapeFlags, shapeFlagsRw[k]);
                }
                if (formModuleKeyRw[k] != null)
                {
                    CBZ.J(formModuleKeyRw[k], true);
                    YET.J(row, NeedleDataKind.FormModuleKey, formModuleKeyRw[k]);
                }
                if (shapeFlagsL1Rw[k] != null)
                {
                    ABZ.J(shapeFlagsL1Rw[k], true);
                    YET.J(row, NeedleDataKind.ShapeFlagsL1, shapeFlagsL1Rw[k]);
                }
                if (formModuleKeyL1Rw[k] != null)
                {
                    CBZ.J(formModuleKeyL1Rw[k], true);
                    YET.J(row, NeedleDataKind.FormModuleKeyL1, formModuleKeyL1Rw[k]);
                }
                if (colorIndexFrontRw[k] != null)
                {
                    // Color indexes, stitch length indexes and raster reference keys share AYX.J
                    // with the four shape-line kinds. All of these getters return Key16 arrays
                    // through DYX.J.
                    AYX.J(colorIndexFrontRw[k], true);
                    YET.J(row, NeedleDataKind.ColorIndexesFront, colorIndexFrontRw[k]);
                }
                if (colorIndexRearRw[k] != null)
                {
                    AYX.J(colorIndexRearRw[k], true);
                    YET.J(row, NeedleDataKind.ColorIndexesRear, colorIndexRearRw[k]);
                }
                if (stitchLengthIndexFrontRw[k] != null)
                {
                    AYX.J(stitchLengthIndexFrontRw[k], true);
                    YET.J(row, NeedleDataKind.StitchLengthIndexesFront, stitchLengthIndexFrontRw[k]);
                }
                if (stitchLengthIndexRearRw[k] != null)
                {
                    AYX.J(stitchLengthIndexRearRw[k], true);
                    YET.J(row, NeedleDataKind.StitchLengthIndexesRear, stitchLengthIndexRearRw[k]);
                }
                if (stitchLengthSecondFrontRw[k] != null)
                {
                    // The front and rear second stitch lengths both use PBZ.J, and both getters
                    // read through MBZ.J.
                    PBZ.J(stitchLengthSecondFrontRw[k], true);
                    YET.J(row, NeedleDataKind.StitchLengthSecondFront, stitchLengthSecondFrontRw[k]);
                }
                if (stitchLengthSecondRearRw[k] != null)
                {
                    PBZ.J(stitchLengthSecondRearRw[k], true);
                    YET.J(row, NeedleDataKind.StitchLengthSecondRear, stitchLengthSecondRearRw[k]);
                }
                if (rasterReferenceKeyRw[k] != null)
                {
                    AYX.J(rasterReferenceKeyRw[k], true);
                    YET.J(row, NeedleDataKind.RasterReferenceKeys, rasterReferenceKeyRw[k]);
                }
                if (jacquardKeyRw[k] != null)
                {
                    CBZ.J(jacquardKeyRw[k], true);
                    YET.J(row, NeedleDataKind.JacquardKey, jacquardKeyRw[k]);
                }
            }
        }

        /// <summary>
        /// On the first call for a row, asks that row for its ShapeLineKeyLeft data through
        /// GetOrDefault, converts it with YBZ.J and stores the result in the row's slot. Later
        /// calls reuse that slot, and the Key16 array comes from DYX.J on the cached entry. The
        /// data getters below follow this same shape, each with its own kind and helpers.
        /// </summary>
        public Key16[] getShapeLineKeyLeft(int rowIndex)
        {
            if (shapeLineKeyLeftRw[rowIndex] == null)
            {
                shapeLineKeyLeftRw[rowIndex] = YBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft));
            }

            return DYX.J(shapeLineKeyLeftRw[rowIndex]);
        }

        /// <summary>
        /// Uses the same lazy load as getShapeLineKeyLeft but returns the cached entry itself. This
        /// is the very object UpdateKey later passes to YET.J for this row.
        /// </summary>
        public INeedleDataShapeLineKeyLeftRw getShapeLineKeyLeftRw(int rowIndex)
        {
            if (shapeLineKeyLeftRw[rowIndex] == null)
            {
                shapeLineKeyLeftRw[rowIndex] = YBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyLeft>(NeedleDataKind.ShapeLineKeyLeft));
            }

            var Keys = DYX.J(shapeLineKeyLeftRw[rowIndex]);

            return shapeLineKeyLeftRw[rowIndex];
        }

        /// <summary>
        /// Same as the left variant, except that the entry is built with RBZ.J.
        /// </summary>
        public Key16[] getShapeLineKeyRight(int rowIndex)
        {
            if (shapeLineKeyRightRw[rowIndex] == null)
            {
                shapeLineKeyRightRw[rowIndex] = RBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight));
            }

            return DYX.J(shapeLineKeyRightRw[rowIndex]);
        }

        /// <summary>
        /// Returns the cached right-side entry, the object UpdateKey later passes on for this row.
        /// </summary>
        public INeedleDataShapeLineKeyRightRw getShapeLineKeyRightRw(int rowIndex)
        {
            if (shapeLineKeyRightRw[rowIndex] == null)
            {
                shapeLineKeyRightRw[rowIndex] = RBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyRight>(NeedleDataKind.ShapeLineKeyRight));
            }

            var Keys = DYX.J(shapeLineKeyRightRw[rowIndex]);

            return shapeLineKeyRightRw[rowIndex];
        }

        /// <summary>
        /// The top-side entry is built with TBZ.J and read through DYX.J.
        /// </summary>
        public Key16[] getShapeLineKeyTop(int rowIndex)
        {
            if (shapeLineKeyTopRw[rowIndex] == null)
            {
                shapeLineKeyTopRw[rowIndex] = TBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyTop>(NeedleDataKind.ShapeLineKeyTop));
            }

            return DYX.J(shapeLineKeyTopRw[rowIndex]);
        }

        /// <summary>
        /// The bottom-side entry is built with XBZ.J.
        /// </summary>
        public Key16[] getShapeLineKeyBottom(int rowIndex)
        {
            if (shapeLineKeyBottomRw[rowIndex] == null)
            {
                shapeLineKeyBottomRw[rowIndex] = XBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyBottom>(NeedleDataKind.ShapeLineKeyBottom));
            }

            return DYX.J(shapeLineKeyBottomRw[rowIndex]);
        }

        /// <summary>
        /// Returns the cached bottom-side entry itself rather than its Key16 array.
        /// </summary>
        public INeedleDataShapeLineKeyBottomRw getShapeLineKeyBottomRw(int rowIndex)
        {
            if (shapeLineKeyBottomRw[rowIndex] == null)
            {
                shapeLineKeyBottomRw[rowIndex] = XBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeLineKeyBottom>(NeedleDataKind.ShapeLineKeyBottom));
            }

            var Keys = DYX.J(shapeLineKeyBottomRw[rowIndex]);

            return shapeLineKeyBottomRw[rowIndex];
        }

        /// <summary>
        /// For row 3, the first call loads SymbolId data into symbolIdRw[3] through GET.J. A second
        /// call goes straight to NBZ.J on that stored entry.
        /// </summary>
        public SymbolId[] getSymbolId(int rowIndex)
        {
            if (symbolIdRw[rowIndex] == null)
            {
                symbolIdRw[rowIndex] = GET.J(rows[rowIndex].GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId));
            }

            return NBZ.J(symbolIdRw[rowIndex]);
        }

        /// <summary>
        /// Front and rear load through different helpers (LET.J here, SET.J for rear) into the same
        /// slot type, then both read through ZBZ.J.
        /// </summary>
        public NeedleActionId[] getNeedleActionFront(int rowIndex)
        {
            if (needleActionFrontRw[rowIndex] == null)
            {
                needleActionFrontRw[rowIndex] = LET.J(rows[rowIndex].GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront));
            }

            return ZBZ.J(needleActionFrontRw[rowIndex]);
        }

        public NeedleActionId[] getNeedleActionRear(int rowIndex)
        {
            if (needleActionRearRw[rowIndex] == null)
            {
                needleActionRearRw[rowIndex] = SET.J(rows[rowIndex].GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear));
            }

            return ZBZ.J(needleActionRearRw[rowIndex]);
        }

        /// <summary>
        /// Returns the KE key buffer of the specified row, creating it when needed.
        /// </summary>
        /// <param name="rowIndex">The index of row</param>
        /// <returns>The KE key buffer of the specified row.</returns>
        public int[] getKeyByIndex(int rowIndex)
        {
            // Unrelated to keKeyRw and to the rows. The buffer starts as height zeros (150 zeros
            // when height is 150), and later calls for the same row return that same array, so all
            // callers share and edit one buffer.
            return keKeys[rowIndex] ?? (keKeys[rowIndex] = new int[height]);
        }

        public FKey16[] getKeKey(int rowIndex)
        {
            if (keKeyRw[rowIndex] == null)
            {
                // This entry is loaded with KET.J, while the int buffer from getKeyByIndex is
                // untouched.
                keKeyRw[rowIndex] = KET.J(rows[rowIndex].GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys));
            }

            return EBZ.J(keKeyRw[rowIndex]);
        }

        public ushort[] getKeOffsetX(int rowIndex)
        {
            if (keOffsetXRw[rowIndex] == null)
            {
                // The X offsets load with MET.J and the Y offsets with QET.J, into separate slots.
                keOffsetXRw[rowIndex] = MET.J(rows[rowIndex].GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX));
            }

            return FBZ.J(keOffsetXRw[rowIndex]);
        }

        public ushort[] getKeOffsetY(int rowIndex)
        {
            if (keOffsetYRw[rowIndex] == null)
            {
                keOffsetYRw[rowIndex] = QET.J(rows[rowIndex].GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY));
            }

            return FBZ.J(keOffsetYRw[rowIndex]);
        }

        public Key16[] getColorIndexFront(int rowIndex)
        {
            if (colorIndexFrontRw[rowIndex] == null)
            {
                // The front entry loads with ZUT.J and the rear with NUT.J. Both return Key16
                // arrays through DYX.J.
                colorIndexFrontRw[rowIndex] = ZUT.J(rows[rowIndex].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront));
            }

            return DYX.J(colorIndexFrontRw[rowIndex]);
        }

        public Key16[] getColorIndexRear(int rowIndex)
        {
            if (colorIndexRearRw[rowIndex] == null)
            {
                colorIndexRearRw[rowIndex] = NUT.J(rows[rowIndex].GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear));
            }

            return DYX.J(colorIndexRearRw[rowIndex]);
        }

        /// <summary>
        /// Returns the color indexs array for the specified row index.
        /// </summary>
        /// <param name="rowIndex">The index of row</param>
        /// <returns>The colorIndex of the specified row.</returns>
        public int[] getColorIndex(int rowIndex)
        {
            // A zero-filled buffer of height entries, made on first request and kept per row.
            // UpdateKey ignores it.
            return colorIndexKeys[rowIndex] ?? (colorIndexKeys[rowIndex] = new int[height]);
        }

        public ShapeFlags[] getShapeFlags(int rowIndex)
        {
            if (shapeFlagsRw[rowIndex] == null)
            {
                // Loaded with XMZ.J. The L1 variant below uses LBZ.J, and both read through SBZ.J.
                shapeFlagsRw[rowIndex] = XMZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeFlags>(NeedleDataKind.ShapeFlags));
            }

            return SBZ.J(shapeFlagsRw[rowIndex]);
        }

        public FKey16[] getFormModuleKey(int rowIndex)
        {
            if (formModuleKeyRw[rowIndex] == null)
            {
                // Loaded with OGX.J. The L1 variant uses IBZ.J, and both read through EBZ.J.
                formModuleKeyRw[rowIndex] = OGX.J(rows[rowIndex].GetOrDefault<INeedleDataFormModuleKey>(NeedleDataKind.FormModuleKey));
            }

            return EBZ.J(formModuleKeyRw[rowIndex]);
        }

        public ShapeFlags[] getShapeFlagsL1(int rowIndex)
        {
            if (shapeFlagsL1Rw[rowIndex] == null)
            {
                shapeFlagsL1Rw[rowIndex] = LBZ.J(rows[rowIndex].GetOrDefault<INeedleDataShapeFlagsL1>(NeedleDataKind.ShapeFlagsL1));
            }

            return SBZ.J(shapeFlagsL1Rw[rowIndex]);
        }

        public FKey16[] getFormModuleKeyL1(int rowIndex)
        {
            if (formModuleKeyL1Rw[rowIndex] == null)
            {
                formModuleKeyL1Rw[rowIndex] = IBZ.J(rows[rowIndex].GetOrDefault<INeedleDataFormModuleKeyL1>(NeedleDataKind.FormModuleKeyL1));
            }

            return EBZ.J(formModuleKeyL1Rw[rowIndex]);
        }

        public Key16[] getRasterReferenceKey(int rowIndex)
        {
            if (rasterReferenceKeyRw[rowIndex] == null)
            {
                // The raster reference entry is built with QBZ.J.
                rasterReferenceKeyRw[rowIndex] = QBZ.J(rows[rowIndex].GetOrDefault<INeedleDataRasterReferenceKey>(NeedleDataKind.RasterReferenceKeys));
            }

            return DYX.J(rasterReferenceKeyRw[rowIndex]);
        }

        public Key16[] getStitchLengthIndexFront(int rowIndex)
        {
            if (stitchLengthIndexFrontRw[rowIndex] == null)
            {
                // The front entry loads with SMT.J and the rear with FMT.J. Each has its own slot
                // array.
                stitchLengthIndexFrontRw[rowIndex] = SMT.J(rows[rowIndex].GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront));
            }

            return DYX.J(stitchLengthIndexFrontRw[rowIndex]);
        }

        public Key16[] getStitchLengthIndexRear(int rowIndex)
        {
            if (stitchLengthIndexRearRw[rowIndex] == null)
            {
                stitchLengthIndexRearRw[rowIndex] = FMT.J(rows[rowIndex].GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear));
            }

            return DYX.J(stitchLengthIndexRearRw[rowIndex]);
        }

        public int[] getStitchLengthIndexFrontArray(int rowIndex)
        {
            // Separate from stitchLengthIndexFrontRw. This is a zero-filled int buffer of height
            // entries that stays with the row until matrixBuffer runs again.
            return stitchLengthIndexArrayFront[rowIndex] ?? (stitchLengthIndexArrayFront[rowIndex] = new int[height]);
        }

        public int[] getStitchLengthIndexRearArray(int rowIndex)
        {
            // The rear counterpart of getStitchLengthIndexFrontArray, with the same lifetime
            // rules.
            return stitchLengthIndexArrayRear[rowIndex] ?? (stitchLengthIndexArrayRear[rowIndex] = new int[height]);
        }

        public StitchLengthSecondKind[] getStitchLengthSecondFront(int rowIndex)
        {
            if (stitchLengthSecondFrontRw[rowIndex] == null)
            {
                // The front entry loads with KBZ.J and the rear with GBZ.J. Both read through
                // MBZ.J.
                stitchLengthSecondFrontRw[rowIndex] = KBZ.J(rows[rowIndex].GetOrDefault<INeedleDataStitchLengthSecondFront>(NeedleDataKind.StitchLengthSecondFront));
            }

            return MBZ.J(stitchLengthSecondFrontRw[rowIndex]);
        }

        public StitchLengthSecondKind[] getStitchLengthSecondRear(int rowIndex)
        {
            if (stitchLengthSecondRearRw[rowIndex] == null)
            {
                stitchLengthSecondRearRw[rowIndex] = GBZ.J(rows[rowIndex].GetOrDefault<INeedleDataStitchLengthSecondRear>(NeedleDataKind.StitchLengthSecondRear));
            }

            return MBZ.J(stitchLengthSecondRearRw[rowIndex]);
        }

        public FKey16[] getJacquardKey(int rowIndex)
        {
            if (jacquardKeyRw[rowIndex] == null)
            {
                // Loaded with IET.J and read through EBZ.J, like the other FKey16 kinds.
                jacquardKeyRw[rowIndex] = IET.J(rows[rowIndex].GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey));
            }

            return EBZ.J(jacquardKeyRw[rowIndex]);
        }


        /// <summary>
        /// Values from the last matrixBuffer run. Height is the length of every int buffer, and
        /// Width is the slot count of every cache array.
        /// </summary>
        public int Height { get { return height; } }
        public int Width { get { return width; } }

    }
}
