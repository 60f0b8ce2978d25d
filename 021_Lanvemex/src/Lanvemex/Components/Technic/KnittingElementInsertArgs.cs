/*
 * Builds a settings bag for inserting a knitting element by reading the current drawing attributes
 * out of an IGlobalStatus. Create is the entry point: it calls one private getter per attribute
 * kind, and each getter does a lookup in gs.DrawingAttributes and turns the stored value into a
 * typed property. Several getters also report, through an out flag, whether the stored value is an
 * IDrawingAttributeDelete marker, so a caller can tell "set this value" apart from "remove this
 * value". When no status is passed, every property keeps its default.
 */
using System.Threading.Tasks;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.Technic
{
    public class KnittingElementInsertArgs
    {
        private ParallelOptions _ParallelOptions;
        private ITableItemColor _ColorItem;
        private IDrawingAttributeKnittingElement _DrawingAttributeKnittingElement;
        private bool _HasWriteXYSrcOffsetData;
        private bool _IsInsertModeColors;
        /// <summary>
        /// Set only when the knitting element attribute carries replacement data, not merely when
        /// the attribute exists.
        /// </summary>
        private bool _IsInsertModeNeedleAction;
        /// <summary>
        /// Holds either the attribute's replacement data or, without it, the result of
        /// ToKnittingData on that attribute.
        /// </summary>
        private IRegionizedKnittingElementData _KnittingElementData;
        private NeedleActionIds _NeedleActionIds;
        /// <summary>
        /// Stays null when the status has no NeedleRangeMarks entry.
        /// </summary>
        private NeedleRangeMark? _NeedleRangeMark;
        private ITableItemRefStitchLength _StitchLengthFront;
        private ITableItemRefStitchLength _StitchLengthRear;
        private ITableItemRefStitchLengthSecond _StitchLengthSecondFront;
        private ITableItemRefStitchLengthSecond _StitchLengthSecondRear;
        private SymbolId _SymbolId;
        private IDrawingAttributeShapeNeedleData _DrawingAttributeShapeNeedleData;
        /// <summary>
        /// Each IsDelete flag is set apart from its matching value, so a flag can be true while the
        /// value is null, or both can be set when the stored object implements both interfaces.
        /// </summary>
        private bool _IsDeleteAttributeShapeNeedleData;
        private bool _IsDeleteStitchLengthFront;
        private bool _IsDeleteStitchLengthRear;
        private bool _IsDeleteStitchLengthSecondFront;
        private bool _IsDeleteStitchLengthSecondRear;
        /// <summary>
        /// Create never assigns this field, so a caller has to set DrawingTool itself.
        /// </summary>
        private IDrawing _DrawingTool;

        public KnittingElementInsertArgs()
        {
        }

        /// <summary>
        /// Although marked NotNull, this stays null when Create runs without a status.
        /// </summary>
        [NotNull]
        public ParallelOptions ParallelOptions
        {
            get { return _ParallelOptions; }
            set { _ParallelOptions = value; }
        }

        public ITableItemColor ColorItem
        {
            get { return _ColorItem; }
            set { _ColorItem = value; }
        }

        public IDrawingAttributeKnittingElement DrawingAttributeKnittingElement
        {
            get { return _DrawingAttributeKnittingElement; }
            set { _DrawingAttributeKnittingElement = value; }
        }

        public bool HasWriteXYSrcOffsetData
        {
            get { return _HasWriteXYSrcOffsetData; }
            set { _HasWriteXYSrcOffsetData = value; }
        }

        public bool IsInsertModeColors
        {
            get { return _IsInsertModeColors; }
            set { _IsInsertModeColors = value; }
        }

        public bool IsInsertModeNeedleAction
        {
            get { return _IsInsertModeNeedleAction; }
            set { _IsInsertModeNeedleAction = value; }
        }

        public IRegionizedKnittingElementData KnittingElementData
        {
            get { return _KnittingElementData; }
            set { _KnittingElementData = value; }
        }

        public NeedleActionIds NeedleActionIds
        {
            get { return _NeedleActionIds; }
            set { _NeedleActionIds = value; }
        }

        public NeedleRangeMark? NeedleRangeMark
        {
            get { return _NeedleRangeMark; }
            set { _NeedleRangeMark = value; }
        }

        public ITableItemRefStitchLength StitchLengthFront
        {
            get { return _StitchLengthFront; }
            set { _StitchLengthFront = value; }
        }

        public ITableItemRefStitchLength StitchLengthRear
        {
            get { return _StitchLengthRear; }
            set { _StitchLengthRear = value; }
        }

        public ITableItemRefStitchLengthSecond StitchLengthSecondFront
        {
            get { return _StitchLengthSecondFront; }
            set { _StitchLengthSecondFront = value; }
        }

        public ITableItemRefStitchLengthSecond StitchLengthSecondRear
        {
            get { return _StitchLengthSecondRear; }
            set { _StitchLengthSecondRear = value; }
        }

        public SymbolId SymbolId
        {
            get { return _SymbolId; }
            set { _SymbolId = value; }
        }

        public IDrawingAttributeShapeNeedleData DrawingAttributeShapeNeedleData
        {
            get { return _DrawingAttributeShapeNeedleData; }
            set { _DrawingAttributeShapeNeedleData = value; }
        }

        public bool IsDeleteAttributeShapeNeedleData
        {
            get { return _IsDeleteAttributeShapeNeedleData; }
            set { _IsDeleteAttributeShapeNeedleData = value; }
        }

        public bool IsDeleteStitchLengthFront
        {
            get { return _IsDeleteStitchLengthFront; }
            set { _IsDeleteStitchLengthFront = value; }
        }

        public bool IsDeleteStitchLengthRear
        {
            get { return _IsDeleteStitchLengthRear; }
            set { _IsDeleteStitchLengthRear = value; }
        }

        public bool IsDeleteStitchLengthSecondFront
        {
            get { return _IsDeleteStitchLengthSecondFront; }
            set { _IsDeleteStitchLengthSecondFront = value; }
        }

        public bool IsDeleteStitchLengthSecondRear
        {
            get { return _IsDeleteStitchLengthSecondRear; }
            set { _IsDeleteStitchLengthSecondRear = value; }
        }

        /// <summary>
        /// Although marked NotNull, this stays null until a caller assigns it, since Create leaves
        /// it unset.
        /// </summary>
        [NotNull]
        public IDrawing DrawingTool
        {
            get { return _DrawingTool; }
            set { _DrawingTool = value; }
        }

        /// <summary>
        /// With a null status the result has all bools false, all references null, NeedleRangeMark
        /// null and SymbolId at default(SymbolId), not SymbolId.Invalid, which only GetSymbolId
        /// assigns. With a status, each property is filled from its own attribute kind.
        /// </summary>
        public static KnittingElementInsertArgs Create([CanBeNull] IGlobalStatus gs = null)
        {
            var args = new KnittingElementInsertArgs();

            if (gs != null)
            {
                args.ColorItem = GetColorItem(gs);
                args.NeedleActionIds = GetNeedleActionIds(gs);
                IRegionizedKnittingElementData elementData;
                bool writeXySrcOffsetDataActive;
                bool isInsertModeColors;
                bool isInsertModeNeedleAction;

                // A single lookup supplies four values: the attribute itself plus the element data
                // and the two insert-mode flags read from it.
                args.DrawingAttributeKnittingElement = GetDrawingAttributeKnittingElement(gs, out elementData, out writeXySrcOffsetDataActive, out isInsertModeColors, out isInsertModeNeedleAction);

                args.KnittingElementData = elementData;
                args.HasWriteXYSrcOffsetData = writeXySrcOffsetDataActive;
                args.IsInsertModeColors = isInsertModeColors;
                args.IsInsertModeNeedleAction = isInsertModeNeedleAction;
                args.NeedleRangeMark = GetNeedleRangeMark(gs);

                // Each stitch-length getter pairs its value with a delete flag. The flags are kept
                // in locals and copied onto args after all the lookups.
                bool isDeleteStitchLengthFront;
                args.StitchLengthFront = GetStitchLengthFront(gs, out isDeleteStitchLengthFront);

                bool isDeleteStitchLengthRear;
                args.StitchLengthRear = GetStitchLengthRear(gs, out isDeleteStitchLengthRear);

                bool isDeleteAttributeShapeNeedleData;
                args.DrawingAttributeShapeNeedleData = GetDrawingAttributeShapeNeedleData(gs, out isDeleteAttributeShapeNeedleData);

                bool isDeleteStitchLengthSecondFront;
                args.StitchLengthSecondFront = GetSecondStitchLengthFront(gs, out isDeleteStitchLengthSecondFront);

                bool isDeleteStitchLengthSecondRear;
                args.StitchLengthSecondRear = GetSecondStitchLengthRear(gs, out isDeleteStitchLengthSecondRear);

                args.IsDeleteStitchLengthFront = isDeleteStitchLengthFront;
                args.IsDeleteStitchLengthRear = isDeleteStitchLengthRear;
                args.IsDeleteAttributeShapeNeedleData = isDeleteAttributeShapeNeedleData;
                args.IsDeleteStitchLengthSecondFront = isDeleteStitchLengthSecondFront;
                args.IsDeleteStitchLengthSecondRear = isDeleteStitchLengthSecondRear;

                args.SymbolId = GetSymbolId(gs);

                // A fresh ParallelOptions is taken from the status on every Create call, so
                // instances do not share one.
                args.ParallelOptions = gs.CreateParallelOptions();
            }

            return args;
        }

        /// <summary>
        /// Returns whatever TryGetValue writes to the out variable, so the result on a miss depends
        /// on that method.
        /// </summary>
        private static ITableItemColor GetColorItem(IGlobalStatus gs)
        {
            ITableItemColor colorItem;
            gs.DrawingAttributes.TryGetValue<ITableItemColor>(DrawingAttributeKind.Color, out colorItem);
            return colorItem;
        }

        /// <summary>
        /// Resets all four outputs to null or false first, so they hold those values whenever the
        /// knitting element attribute is absent.
        /// </summary>
        private static IDrawingAttributeKnittingElement GetDrawingAttributeKnittingElement(IGlobalStatus gs, out IRegionizedKnittingElementData replacementElementData, out bool writeXySrcOffsetDataActive, out bool isInsertModeColors, out bool isInsertModeNeedleAction)
        {
            replacementElementData = null;
            writeXySrcOffsetDataActive = false;
            isInsertModeColors = false;
            isInsertModeNeedleAction = false;
            IDrawingAttributeKnittingElement attribute;
            if (gs.DrawingAttributes.TryGetValue<IDrawingAttributeKnittingElement>(DrawingAttributeKind.KnittingElement, out attribute))
            {
                // ToKnittingData runs even when replacement data is present and then gets
                // overwritten.
                replacementElementData = attribute.ToKnittingData();
                // When replacement data exists it wins, and its presence is the only thing that
                // turns on the needle-action insert mode.
                if (attribute.ReplacementKnittingElementData != null)
                {
                    replacementElementData = attribute.ReplacementKnittingElementData;
                    isInsertModeNeedleAction = true;
                }

                writeXySrcOffsetDataActive = attribute.WriteXYSrcOffsetDataActive;
                isInsertModeColors = attribute.IsInsertModeColors;
            }
            return attribute;
        }

        /// <summary>
        /// Like GetColorItem, this hands back the out value from TryGetValue whether or not the
        /// lookup succeeded.
        /// </summary>
        private static NeedleActionIds GetNeedleActionIds(IGlobalStatus gs)
        {
            NeedleActionIds needleActionIds;
            gs.DrawingAttributes.TryGetValue<NeedleActionIds>(DrawingAttributeKind.NeedleActions, out needleActionIds);
            return needleActionIds;
        }

        /// <summary>
        /// Looks up the value as object and casts only on success, so a missing entry gives null
        /// instead of a default mark.
        /// </summary>
        private static NeedleRangeMark? GetNeedleRangeMark(IGlobalStatus gs)
        {
            NeedleRangeMark? result = null;
            object value;
            if (gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.NeedleRangeMarks, out value))
            {
                // The cast requires the stored object to be a NeedleRangeMark; any other type
                // makes this cast throw.
                result = (NeedleRangeMark)value;
            }
            return result;
        }

        /// <summary>
        /// Reads the shape attribute as a plain object, because the stored value may be the needle
        /// data, a delete marker, or both.
        /// </summary>
        private static IDrawingAttributeShapeNeedleData GetDrawingAttributeShapeNeedleData(IGlobalStatus gs, out bool isDelete)
        {
            object value;
            gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.ShapeAttribute, out value);
            // The as-cast yields null when the stored object does not implement
            // IDrawingAttributeShapeNeedleData, for example a delete-only marker.
            IDrawingAttributeShapeNeedleData drawingAttributeShapeNeedleData = value as IDrawingAttributeShapeNeedleData;
            // If the lookup leaves value null, the is-test gives false, so nothing is reported as
            // deleted.
            isDelete = value is IDrawingAttributeDelete;
            return drawingAttributeShapeNeedleData;
        }

        /// <summary>
        /// Uses the same object lookup, as-cast and is-test pattern as the shape getter, here for
        /// the front stitch length. The next three getters differ from it only in attribute kind
        /// and, for the second stitch lengths, in result type.
        /// </summary>
        private static ITableItemRefStitchLength GetStitchLengthFront(IGlobalStatus gs, out bool isDelete)
        {
            object value;
            gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.StitchLengthFront, out value);
            ITableItemRefStitchLength result = value as ITableItemRefStitchLength;
            isDelete = value is IDrawingAttributeDelete;
            return result;
        }

        /// <summary>
        /// Same pattern as the front getter, applied to the StitchLengthRear kind.
        /// </summary>
        private static ITableItemRefStitchLength GetStitchLengthRear(IGlobalStatus gs, out bool isDelete)
        {
            object value;
            gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.StitchLengthRear, out value);
            ITableItemRefStitchLength result = value as ITableItemRefStitchLength;
            isDelete = value is IDrawingAttributeDelete;
            return result;
        }

        /// <summary>
        /// Same pattern, but the result is cast to ITableItemRefStitchLengthSecond and read from
        /// the StitchLengthSecondFront kind.
        /// </summary>
        private static ITableItemRefStitchLengthSecond GetSecondStitchLengthFront(IGlobalStatus gs, out bool isDelete)
        {
            object value;
            gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.StitchLengthSecondFront, out value);
            ITableItemRefStitchLengthSecond result = value as ITableItemRefStitchLengthSecond;
            isDelete = value is IDrawingAttributeDelete;
            return result;
        }

        /// <summary>
        /// Same as the previous getter, applied to the StitchLengthSecondRear kind.
        /// </summary>
        private static ITableItemRefStitchLengthSecond GetSecondStitchLengthRear(IGlobalStatus gs, out bool isDelete)
        {
            object value;
            gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.StitchLengthSecondRear, out value);
            ITableItemRefStitchLengthSecond result = value as ITableItemRefStitchLengthSecond;
            isDelete = value is IDrawingAttributeDelete;
            return result;
        }

        /// <summary>
        /// Falls back to SymbolId.Invalid when the status has no symbol entry.
        /// </summary>
        private static SymbolId GetSymbolId(IGlobalStatus gs)
        {
            SymbolId result = SymbolId.Invalid;
            object value;
            if (gs.DrawingAttributes.TryGetValue<object>(DrawingAttributeKind.SymbolId, out value))
            {
                // The cast requires the stored object to be a SymbolId.
                result = (SymbolId)value;
            }
            return result;
        }
    }
}
