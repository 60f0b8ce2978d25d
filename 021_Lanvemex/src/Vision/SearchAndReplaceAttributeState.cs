/*
 * Snapshots the global drawing tool and attributes, replaces them with attributes built from the
 * editor's selection or from a given pattern element, and feeds a selection bit mask, start point
 * and hit points into the active search-and-replace filling drawing. Start and Finish bracket a
 * session: Start snapshots and rebuilds the attributes through PrepareAttributes, and Finish puts
 * them back through RestoreAttributes. Apply works inside such a session or on its own. When
 * _isActive is false, it does its own snapshot before its work and its own restore after it. All
 * of this state lives on the global status object from the dependency injection factory, plus the
 * snapshot fields held here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Drawing;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using A;

namespace Vision
{
    internal sealed class SearchAndReplaceAttributeState
    {
        /// <summary>
        /// Editor whose selection, profile data and area or marked positions supply every value
        /// pushed into the global status.
        /// </summary>
        private readonly PatternEditor _editor;

        /// <summary>
        /// Separate copy of the global drawing attributes taken by PrepareAttributes;
        /// RestoreAttributes writes it back and then empties it, so it only holds data between
        /// those two calls.
        /// </summary>
        private Dictionary<DrawingAttributeKind, object> _savedAttributes;

        /// <summary>
        /// Drawing tool that was active before PrepareAttributes switched to the knitting element
        /// selection tool; RestoreAttributes reinstates it.
        /// </summary>
        private RibbonCommand _savedMouseMode;

        /// <summary>
        /// Session flag set by Start and Finish; Apply reads it to decide whether to wrap its own
        /// work in a prepare and restore pair.
        /// </summary>
        private bool _isActive;

        public SearchAndReplaceAttributeState(PatternEditor editor)
        {
            _editor = editor;
        }

        internal void Finish()
        {
            // The flag is updated before restoring, so Apply calls made after Finish see the new
            // session state.
            _isActive = CUJ.J(50620) != 0;
            RestoreAttributes();
        }

        /// <summary>
        /// selection is a row-major bit mask, one BitArray per row with one bit per needle;
        /// position, when given, replaces the start point derived from the mask.
        /// </summary>
        internal void Apply(BitArray[] selection, Position<int>? position = null)
        {
            IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            if (!_isActive)
            {
                // Outside a session the attributes are built here from the current selection and
                // are undone by the matching restore at the end of this method.
                PrepareAttributes(null);
            }
            IDrawingFillingSearchAndReplace drawingFillingSearchAndReplace = globalStatus.CurrentActiveIDrawing as IDrawingFillingSearchAndReplace;
            if (drawingFillingSearchAndReplace != null)
            {
                // Existing graspers are removed before a new start point and new hit points are
                // set.
                if (drawingFillingSearchAndReplace.Graspers.Any())
                {
                    drawingFillingSearchAndReplace.RemoveGrasper(CUJ.J(50624));
                }
                int X;
                int Y;
                int num;
                if (!position.HasValue)
                {
                    // Without a caller position, the start coordinates come from this helper's
                    // outputs for the mask; num is not used afterwards.
                    Extensions.GetHeightAndWidthTwodim(selection, out Y, out X, out num);
                    // A selection element of one particular kind acts as an offset, for example
                    // mask coordinates (3, 5) plus an element at (10, 20) give a start point of
                    // (13, 25).
                    SelectionElement offsetElement = _editor.Selection.Elements.FirstOrDefault((SelectionElement element) => (long)element.Kind == CUJ.J(440516));
                    if (offsetElement != null)
                    {
                        X += offsetElement.X;
                        Y += offsetElement.Y;
                    }
                    Position<int> firstPosition = new Position<int>(X, Y);
                    drawingFillingSearchAndReplace.AbsolutFillingStartPoint = firstPosition;
                    // Both blocks can run for one selection; the marked positions are set last, so
                    // they replace the area positions as the hit points when the selection is not
                    // empty.
                    if (_editor.Selection.IsArea)
                    {
                        IList<Position<int>> list = _editor.GetAreaPositions();
                        drawingFillingSearchAndReplace.UseManualHitPoints = (CUJ.J(50628) != 0);
                        drawingFillingSearchAndReplace.SetManualHitPoints(list.ToArray());
                    }
                    if (!_editor.Selection.IsEmpty)
                    {
                        IList<Position<int>> list2 = _editor.GetMarkedPositions();
                        drawingFillingSearchAndReplace.UseManualHitPoints = (CUJ.J(50632) != 0);
                        drawingFillingSearchAndReplace.SetManualHitPoints(list2.ToArray());
                    }
                }
                else
                {
                    // With a caller position, the offset element is added only for non-area
                    // selections; for area selections the position itself becomes the manual hit
                    // point instead.
                    Position<int> firstPosition = position.Value;
                    if (!_editor.Selection.IsArea)
                    {
                        SelectionElement offsetElement = _editor.Selection.Elements.FirstOrDefault((SelectionElement element) => (long)element.Kind == CUJ.J(440520));
                        if (offsetElement != null)
                        {
                            Position<int> position2 = position.Value;
                            int x = position2.X + offsetElement.X;
                            Position<int> position3 = position.Value;
                            int y = position3.Y + offsetElement.Y;
                            firstPosition = new Position<int>(x, y);
                        }
                    }
                    else
                    {
                        drawingFillingSearchAndReplace.UseManualHitPoints = (CUJ.J(50636) != 0);
                        IDrawingFillingSearchAndReplace obj = drawingFillingSearchAndReplace;
                        // The hit point array has a constant length, and the start point is stored
                        // at a constant index within it.
                        Position<int>[] obj2 = new Position<int>[CUJ.J(50640)];
                        obj2[CUJ.J(50644)] = firstPosition;
                        obj.SetManualHitPoints(obj2);
                    }
                    // Set after the branch so that it carries the offset-adjusted point when an
                    // offset element exists.
                    drawingFillingSearchAndReplace.AbsolutFillingStartPoint = firstPosition;
                }
                // A filling area that is already present on the drawing is kept, and the mask is
                // used only when none is set.
                if (drawingFillingSearchAndReplace.FillingArea == null)
                {
                    drawingFillingSearchAndReplace.FillingArea = selection;
                }
                // For each mask row, the row's needle selection data is fetched as a writeable
                // copy, set mask bits are flagged, and the result is stored back on the row.
                if (_editor.MarkSelection)
                {
                    for (int rowIndex = CUJ.J(50648); rowIndex < selection.Length; rowIndex += CUJ.J(50672))
                    {
                        IRowData orDefault = _editor.ProfileData.GetRowByIndex(rowIndex);
                        INeedleDataSelectionRw needleDataSelectionRw = orDefault.GetOrDefault<INeedleDataSelection>((NeedleDataKind)CUJ.J(50652)).GetWriteable();
                        int num2 = CUJ.J(50656);
                        while (num2 < selection[rowIndex].Length)
                        {
                            if (selection[rowIndex][num2])
                            {
                                // OR keeps any selection flags already present on that needle and
                                // only adds the constant flag bit.
                                needleDataSelectionRw.SetAt(num2, (SelectionKind)(byte)((byte)needleDataSelectionRw.GetAt(num2) | CUJ.J(50660)));
                            }
                            num2 += CUJ.J(50664);
                        }
                        orDefault.Set((NeedleDataKind)CUJ.J(50668), needleDataSelectionRw);
                    }
                }
            }
            // Pairs with the prepare call at the top of the method.
            if (!_isActive)
            {
                RestoreAttributes();
            }
        }

        /// <summary>
        /// Marks a session as running and snapshots the attributes once; later Apply calls then
        /// reuse these attributes instead of rebuilding them.
        /// </summary>
        internal void Start(IPatternElementData patternElement = null)
        {
            _isActive = (CUJ.J(50676) != 0);
            PrepareAttributes(patternElement);
        }

        /// <summary>
        /// Order matters: the tool and attributes are saved before they are cleared, and then the
        /// new attributes are filled either from patternElement or from each selection element.
        /// </summary>
        private void PrepareAttributes(IPatternElementData patternElement = null)
        {
            IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            _savedMouseMode = globalStatus.CurrentActiveDrawingTool;
            // ToDictionary builds a new dictionary, so the Clear on the next line empties only the
            // global attributes and leaves the snapshot intact.
            _savedAttributes = globalStatus.DrawingAttributes.ToDictionary((KeyValuePair<DrawingAttributeKind, object> kvp) => kvp.Key, (KeyValuePair<DrawingAttributeKind, object> kvp) => kvp.Value);
            globalStatus.DrawingAttributes.Clear();
            globalStatus.CurrentActiveDrawingTool = RibbonCommands.DrawingAttributeSelectKnittingElement;
            globalStatus.CurrentDrawingStateForSearchAndReplace = _editor.ProfileData;
            IDrawingFillingSearchAndReplace drawingFillingSearchAndReplace = globalStatus.CurrentActiveIDrawing as IDrawingFillingSearchAndReplace;
            if (drawingFillingSearchAndReplace != null)
            {
                // A given pattern element yields one attribute, and the table state comes from its
                // needle and row counts; the early return skips the selection elements entirely.
                if (patternElement != null)
                {
                    IDrawingAttributePatternElement drawingAttributePatternElement = DependencyInjectionFactory.GetInstance<IDrawingAttributePatternElement>();
                    drawingAttributePatternElement.PatternElementData = patternElement;
                    globalStatus.DrawingAttributes[(DrawingAttributeKind)CUJ.J(50680)] = drawingAttributePatternElement;
                    drawingFillingSearchAndReplace.TableState = new Dimension<int>(patternElement.StateData.NrOfNeedles, patternElement.StateData.NrOfRows);
                    return;
                }
                List<SelectionElement>.Enumerator enumerator = _editor.Selection.Elements.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        SelectionElement current = enumerator.Current;
                        ITableData patternTable = _editor.ProfileData.FindTableData();
                        DrawingAttributeKind drawingAttributeKind = SelectionBounds.KindMap.ToDrawingAttributeKind(current.Kind);
                        // An element with a primary value of zero becomes a delete attribute for
                        // its kind, except for three specific kinds, which continue to the typed
                        // handling below.
                        if (current.PrimaryValue == 0)
                        {
                            if ((long)current.Kind != CUJ.J(50684))
                            {
                                if ((long)current.Kind != CUJ.J(50688))
                                {
                                    if ((long)current.Kind != CUJ.J(50692))
                                    {
                                        globalStatus.DrawingAttributes[drawingAttributeKind] = DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>();
                                        continue;
                                    }
                                }
                            }
                        }
                        NeedleDataKind kind = current.Kind;
                        // Kinds at or below the bound are handled by their offset from a base
                        // value: case 0 gives a symbol id, cases 1 and 3 give a color looked up by
                        // primary value, and case 2 adds nothing.
                        if ((long)kind <= CUJ.J(50696))
                        {
                            long num = (long)kind - CUJ.J(50700);
                            // With the unsigned comparison, a kind below the base gives a negative
                            // offset that turns into a huge value and fails, so one test checks
                            // both ends of the range.
                            if ((ulong)num <= (ulong)(long)CUJ.J(50704))
                            {
                                switch ((uint)num)
                                {
                                    case 0u:
                                        SymbolId symbolId = (SymbolId)(ushort)current.PrimaryValue;
                                        globalStatus.DrawingAttributes[drawingAttributeKind] = symbolId;
                                        continue;
                                    case 1u:
                                    case 3u:
                                        ITableItemColor color = patternTable.TableOf<ITableColor>((TableKind)CUJ.J(50728))[new Key16((ushort)current.PrimaryValue)];
                                        globalStatus.DrawingAttributes[drawingAttributeKind] = color;
                                        continue;
                                    case 2u:
                                        continue;
                                }
                            }
                            if ((long)kind == CUJ.J(50708) || (long)kind == CUJ.J(50712))
                            {
                                // Needle action pairs come from the low bytes of the primary and
                                // secondary values.
                                NeedleActionIds needleActionIds = new NeedleActionIds((NeedleActionId)(byte)current.PrimaryValue, (NeedleActionId)(byte)current.SecondaryValue);
                                globalStatus.DrawingAttributes[drawingAttributeKind] = needleActionIds;
                            }
                            continue;
                        }
                        // A knitting element is wrapped in a host with a region resolved from
                        // masked key bits. The host's table state then overrides the drawing's
                        // table state.
                        if ((long)kind == CUJ.J(50716))
                        {
                            IDrawingAttributeKnittingElement drawingAttributeKnittingElement = DependencyInjectionFactory.GetInstance<IDrawingAttributeKnittingElement>();
                            IKnittingElementHost knittingElementHost = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();
                            knittingElementHost.KnittingElement = current.Data;
                            FKey16 key = new FKey16((ushort)current.PrimaryValue);
                            Guid sourceShortcutRegion = KnittingElementRegions.ResolveRegion((SourceRegion)(ushort)(key.Key & CUJ.J(50740)));
                            knittingElementHost.KnittingElement.MetaData.ActiveRegionId = sourceShortcutRegion;
                            drawingAttributeKnittingElement.KnittingElementHost = knittingElementHost;
                            globalStatus.DrawingAttributes[drawingAttributeKind] = drawingAttributeKnittingElement;
                            Tuple<int, int> tableSize;
                            Dimension<int> tableState = knittingElementHost.TableState(out tableSize);
                            drawingFillingSearchAndReplace.TableState = tableState;
                        }
                        else if ((long)kind == CUJ.J(50720))
                        {
                            // The two stitch length kinds read from different reference tables,
                            // both keyed by the primary value.
                            ITableItemRefStitchLength stitchLength = patternTable.TableOfRef<ITableRefStitchLength>((TableKind)CUJ.J(50732))[new Key16((ushort)current.PrimaryValue)];
                            globalStatus.DrawingAttributes[drawingAttributeKind] = stitchLength;
                        }
                        else if ((long)kind == CUJ.J(50724))
                        {
                            ITableItemRefStitchLength stitchLength2 = patternTable.TableOfRef<ITableRefStitchLength>((TableKind)CUJ.J(50736))[new Key16((ushort)current.PrimaryValue)];
                            globalStatus.DrawingAttributes[drawingAttributeKind] = stitchLength2;
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed in the finally block, even when an element lookup
                    // throws.
                    enumerator.Dispose();
                }
            }
        }

        /// <summary>
        /// Resets manual hit points, reinstates the saved tool, clears the search-and-replace state
        /// and replaces the global attributes with the snapshot.
        /// </summary>
        private void RestoreAttributes()
        {
            IGlobalStatus globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            IDrawingFillingSearchAndReplace drawingFillingSearchAndReplace = globalStatus.CurrentActiveIDrawing as IDrawingFillingSearchAndReplace;
            if (drawingFillingSearchAndReplace != null)
            {
                drawingFillingSearchAndReplace.UseManualHitPoints = (CUJ.J(50744) != 0);
            }
            globalStatus.CurrentActiveDrawingTool = _savedMouseMode;
            globalStatus.CurrentDrawingStateForSearchAndReplace = null;
            globalStatus.DrawingAttributes.Clear();
            using (Dictionary<DrawingAttributeKind, object>.Enumerator enumerator = _savedAttributes.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<DrawingAttributeKind, object> current = enumerator.Current;
                    globalStatus.DrawingAttributes[current.Key] = current.Value;
                }
            }
            // After this clear, another restore with no prepare in between leaves the global
            // attributes empty.
            _savedAttributes.Clear();
        }
    }
}
