using System;
using System.Windows;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefShapeMark"/> Schicht. </summary>
    public interface ITableItemShapeMarkViewModel : ITableItemRefPositionInfoBaseViewModel<ITableItemRefShapeMark>, ITableItemRefPositionInfoBaseViewModel
    {

        /// <summary> Kennzeichen, ob ausgewählt. </summary>
        bool IsSelected { get; set; }

        /// <summary> Gilt bei allen Größen als Positionspunkt </summary>
        bool IsOriginPointAllSizes { get; set; }

        /// <summary> Flag für die Garnberechnung des Musterteilelements (Jacquard). </summary>
        bool IsPatternElementJacquardForYarnCalculation { get; set; }

        /// <summary> Identifiziert das Strickelement. </summary>
        UnionKeyOrId KnittingElement { get; set; }

        /// <summary> Ausrichtung bezogen auf das Strickelement. </summary>
        ShapeSide KnittingElementAlignment { get; set; }

        /// <summary> Das Strickelement. </summary>
        [CanBeNull]
        IKnittingElementItemViewModel KnittingElementItemViewModel { get; }

        /// <summary> Markierungstyp und aus welchem Wertebereich der markierte Wert stammt. </summary>
        MarkContentKind MarkContentKind { get; set; }

        /// <summary> Der Name der Markierung </summary>
        string Name { get; set; }

        /// <summary> Anzahl der Strickelemente. </summary>
        int NumberOfKnittingElements { get; set; }

        /// <summary> Position als Offset in Maschen. </summary>
        Point OffsetInStitchesAtShapeLine { get; set; }

        /// <summary> Position als Offset in Einheiten. </summary>
        Point OffsetInUnitAtShapeLine { get; set; }

        /// <summary> Horizontaloffset in Maschen. </summary>
        int OffsetXInStitchesAtShapeLine { get; set; }

        /// <summary> Horizontaloffset in Einheiten. </summary>
        double OffsetXInUnitAtShapeLine { get; set; }

        /// <summary> Vertikaloffset in Maschen. </summary>
        int OffsetYInStitchesAtShapeLine { get; set; }

        /// <summary> Vertikaloffset in Einheiten. </summary>
        double OffsetYInUnitAtShapeLine { get; set; }

        /// <summary> Identifiziert das Musterteilelement. </summary> 
        UnionKeyOrId PatternElement { get; set; }

        /// <summary> Ausrichtung des Markierungspunktes bezogen auf das Musterteilelement. </summary>
        ShapeSideAnchor PatternElementAlignment { get; set; }

        /// <summary> Das Element </summary>
        IPatternElementItemViewModel PatternElementItemViewModel { get; set; }

        /// <summary> Position an der Formlinie. </summary>
        ShapeMarkLinePos PositionAtShapeLine { get; set; }

        /// <summary> Selektion. </summary>
        IShapeMarkLinePosItemViewModel SelectedShapeMarkLinePosItemViewModel { get; set; }

        /// <summary> Ausgewählte Formseite. </summary>
        IShapeSideItemViewModel SelectedShapeSideItemViewModel { get; set; }

        /// <summary> Art des Markierungssymbols. </summary>
        ShapeMarkKind ShapeMarkKind { get; set; }

        /// <summary> ViewModel der Positionen an der Formlinie. </summary>
        IShapeMarkLinePosViewModel ShapeMarkLinePosViewModel { get; }

        /// <summary> ViewModel der Formseiten. </summary>
        IShapeSideViewModel ShapeSideViewModel { get; }

        /// <summary> VM der dazugehörigen Linie. </summary>
        ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; }

        /// <summary> Reihenfolge, in der die Markierungen angezeigt werden. </summary>
        int ZIndex { get; set; }

        /// <summary> Event welches bei Änderung der Eigenschaften auslöst. </summary>
        event EventHandler<EventArgs<TableItemRefShapeMarkProperties>> ItemChanged;

        /// <summary> Whether the free mark is shown (the stepping info lists shown marks); kept as set. </summary>
        ShapeMarkVisibility Visibility { get; set; }

        /// <summary> The free mark's stored position; kept as set, zero where the position is solved from the shape. </summary>
        double LinearX { get; set; }

        /// <summary> See <see cref="LinearX"/>. </summary>
        double LinearY { get; set; }

        /// <summary> Whether the mark's position is solved on the standard shape; kept as set. </summary>
        bool StandardShape { get; set; }

        /// <summary> The mark's position by grade that the shape's outline solves; kept as set. </summary>
        Data.Position<double> ShapeByGradePosition { get; set; }

        /// <summary> The grading point whose measure format the mark's position is shown in; kept as set. </summary>
        Data.Key16 ManualPositionGradingPoint { get; set; }

        /// <summary> The mark's code, shown with its position; kept as set. </summary>
        string ShapeMarkCode { get; set; }

        /// <summary> The layout the mark lies in, 0 the first (the DXF export's; kept as set). </summary>
        int LayoutIndex { get; set; }

        /// <summary> Whether the mark belongs to an internal line (the DXF export's; kept as set). </summary>
        bool IsInternalLine { get; set; }

        /// <summary> Whether the mark closes its shape (such a mark is not removed; kept as set). </summary>
        bool IsClosing { get; set; }
    }
}
