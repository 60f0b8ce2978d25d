using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefShapeLine"/> Schicht. </summary>
    public interface ITableItemShapeLineViewModel : ITableItemRefPositionInfoBaseViewModel<ITableItemRefShapeLine>, ITableItemRefPositionInfoBaseViewModel
    {
        /// <summary> Sortierindex der Linie. </summary>
        int SortIndex { get; }

        /// <summary>
        /// Gets or sets the references that give the line's X and Y and the formulas it uses, which
        /// the shape link logic copies from a line of another shape data (kept as set).
        /// </summary>
        Key16? XReference { get; set; }

        Key16? YReference { get; set; }

        System.Collections.Generic.IList<Key16> Formulas { get; }

        /// <summary> Art des Eintrags: Formlinie oder freier Punkt. </summary>
        TableOfShapePointsKind ShapePointKind { get; }

        /// <summary> Anbindungen </summary> 
        IBindOffRefViewModel BindOffViewModel { get; }

        /// <summary> Formparameter zum parameterbasierten Entwurf von Kurven </summary>
        ICurveParameterRefViewModel CurveParameterForMainLineViewModel { get; }

        /// <summary> Abschrägung </summary>
        IFadeOutRefViewModel FadeOutViewModel { get; }

        /// <summary> Keilkurve </summary>
        IGoreDataRefViewModel GoreDataForMainLineViewModel { get; }

        /// <summary> Mehrstufige Einengung </summary>
        IMultiStepNarrowingRefViewModel MultiStepNarrowingViewModel { get; }

        /// <summary> Mehrstufige Verbreiterung </summary>
        IMultiStepWideningRefViewModel MultiStepWideningViewModel { get; }

        /// <summary> Einengung </summary>
        INarrowingRefViewModel NarrowingViewModel { get; }

        /// <summary> Stufung </summary>
        ISteppingPresetRefViewModel SteppingPresetViewModel { get; }

        /// <summary> Direktmarkierungen </summary>
        ReadOnlyObservableCollection<ITableItemShapeMarkViewModel> TableItemShapeMarkCollection { get; }

        /// <summary> Strichstärke </summary>
        [CanBeNull]
        ITableItemStitchDensityViewModel StitchDensityViewModel { get; }

        /// <summary> Gespiegelte Linie </summary>
        [CanBeNull]
        ITableItemShapeLineViewModel ShapeLineMirroredViewModel { get; }
        
        /// <summary> Maschenlänge Rand vorne. </summary> 
        [CanBeNull]
        ITableItemStitchLengthViewModel StitchLengthBorderFrontViewModel { get; }

        /// <summary> Maschenlänge Rand hinten. </summary> 
        [CanBeNull]
        ITableItemStitchLengthViewModel StitchLengthBorderRearViewModel { get; }

        /// <summary> Verbreiterung </summary>
        IWideningRefViewModel WideningViewModel { get; }

        /// <summary> Fügt der Direktmarkierungsliste ein neues Element hinzu. </summary>
        /// <param name="newTableItemShapeMark"> Neues <see cref="ITableItemRefShapeMark"/> Element.</param>
        ITableItemShapeMarkViewModel AddLineDependentTableItemShapeMark(ITableItemRefShapeMark newTableItemShapeMark);

        /// <summary> Erstellt eine neue <see cref="ITableItemRefShapeMark"/> </summary>
        /// <remarks> Die Methode initiiert nicht die Anlage, es muss ein Aufruf der <see cref="AddLineDependentTableItemShapeMark"/> folgen </remarks>
        ITableItemRefShapeMark CreateTableItemShapeMark();

        /// <summary> Ermittelt die zugehörige Haupt-TableItemShapeLine </summary>
        [CanBeNull]
        ITableItemShapeLineViewModel GetMainLine();

        /// <summary>
        /// Gets the shapes table (the shape line table view model) the line is placed in.
        /// </summary>
        ITableShapeLineViewModel ParentTableItemShapesViewModel { get; }

        /// <summary> Removes an item from the list of line mark items. </summary>
        void RemoveTableItemShapeMark(ITableItemShapeMarkViewModel item);

        /// <summary> Event welches bei Änderung der Eigenschaften auslöst. </summary>
        event EventHandler<EventArgs<TableItemShapeLineViewModelProperties>> ItemChanged;

        /***** Composit data member *************************************************/

        /// <summary> Eigenschaften der Formelement-Beschreibung. </summary>
        new IShapeElementViewModel ShapeElementViewModel { get; }

        /// <summary>
        /// Gets whether the line is flipped; without a shape element, the control dimensioning takes
        /// an unflipped line as lying after its start point.
        /// </summary>
        FlipMark FlipMark { get; }

        /// <summary>
        /// Whether the line is a corresponding backbone line; kept as set, false until set.
        /// </summary>
        bool IsCorrespondingBackBone { get; set; }

        /// <summary>
        /// The fabric edge kind the line stands for (FabricEdgeTypeValue: From, To; None on no edge);
        /// kept as set, None until set.
        /// </summary>
        int TableItemFabricEdgeTypeValue { get; set; }

        /// <summary> Gibt an, ob die Linie mehrstufig ist. </summary>
        bool IsMultiStep { get; }


        /// <summary> Darstellungsfarbe. </summary>
        Color Color { get; set; }

        /// <summary> Farbe.</summary>
        DataColor ItemColor { get; set; }

        /// <summary> Haupttabellen Index. Tabellenbezug. </summary>
        ushort MainIndex { get; }

        /// <summary> Nebentabellenindex. SubIndex 0 ist ein Hauptelement.  </summary>
        ushort SubIndex { get; }

        /// <summary> Flag das angibt, ob es sich um eine Nebenlinie handelt. </summary>
        bool IsSubLine { get; }

        /// <summary> Flag das angibt, ob es sich um eine Hauptlinie handelt. </summary>
        bool IsMainLine { get; }

        /// <summary> Linie Stricklänge X (manuell) in Maschenzahl  </summary>
        double LineHandKnittingXInStitches { get; set; }

        /// <summary> Linie Stricklänge Y (manuell) in Reihen </summary>
        double LineHandKnittingYInCourses { get; set; }

        /// <summary> Linien Größe X in cm </summary>
        double LineSizeXInCm { get; set; }

        /// <summary> Linien Größe Y in cm </summary>
        double LineSizeYInCm { get; set; }

        /// <summary> Linie Stufung X  in Maschen </summary>
        int LineSteppingXInStitches { get; set; }

        /// <summary> Linie Stufung Y in Maschen  </summary>
        int LineSteppingYInStitches { get; set; }

        /// <summary> Linie Größe X in Maschen. </summary>
        int LineSizeXInStitches { get; set; }

        /// <summary> Linie Größe Y in Maschen. </summary>
        int LineSizeYInStitches { get; set; }

        /// <summary> Linien Kurvenart </summary>
        ShapeCurveType ShapeCurveTypeForMainLine { get; set; }

        /// <summary> Stufungsfaktor. </summary>
        ushort SteppingFactor { get; set; }

        /// <summary> Stufung zwischen den SubLine Linien festlegen. </summary>
        bool IsSteppingFactorFixedForSubLine { get; set; }

        /// <summary> Faktor der Handstrick-Stufung. </summary>
        ushort SteppingFactorHandKnitting { get; set; }

        /// <summary> Gibt an, dass es sich um eine Abnahme als Keil handelt. </summary>
        bool IsGoreKnitting { get; set; }

        /// <summary> Wenn die Linie für eine Endreihenabnahme steht. </summary>
        bool IsEndRowCompensationRow { get; set; }

        /// <summary> Handstrick-Option: Unterdrückt das erste Y der Nebenlinie. </summary>
        bool IsHandKnittingSuppressFirstYForSubLine { get; set; }

        /// <summary> Handstrick-Option: Ersatzreihe für die Nebenlinie. </summary>
        bool IsHandKnittingSubstitutionRowForSubLine { get; set; }

        /// <summary> Horizontale Ausrichtung der Hauptlinie immer zum Ursprung. </summary>
        bool IsHorizontalAlwaysToOriginForMainLine { get; set; }

        /// <summary> Nähtechnische Verarbeitung. „Schultermodellierung“ </summary>
        bool IsImitatedNeckProcessing { get; set; }

        /// <summary> Flaggt, ob die Nebenlinie durch eine Anbindung eingefügt wurde. </summary>
        bool IsInsertedByBindOffForSubLine { get; set; }

        /// <summary> Benutzerdefinierte Linienfunktion. </summary>
        bool IsLineFunctionDefinedByUser { get; set; }

        /// <summary> Flag das angibt, ob dies ein neuer Startpunkt der Hauptlinie ist. </summary>
        bool IsStartForMainLine { get; set; }

        /// <summary> Stichdichte-Übergang der Nebenlinie. </summary>
        bool IsStitchDensityTransitionForSubLine { get; set; }

        /// <summary> Vertikale Ausrichtung der Hauptlinie immer zum Ursprung. </summary>
        bool IsVerticalAlwaysToOriginForMainLine { get; set; }

        /// <summary> Lage der Hauptlinie. </summary>
        LineLocation LineLocationForMainLine { get; set; }

        /// <summary> Tabellenschicht - Hauptlinien Verwendungsart. </summary>
        ShapeMainLineType ShapeMainLineType { get; set; }

        /// <summary> Schlüssel des Bereichsattributs. </summary>
        Key16? RangeAttributeKey { get; set; }

        /// <summary> Für Gesamtstufung restlich X </summary>
        int LineSteppingRemainingXInStitches { get; set; }

        /// <summary> Für dynamische Stufung restlich Y. </summary>
        int LineSteppingRemainingYInStitches { get; set; }

        /// <summary> Spiegelung der aktuellen Linie </summary>
        Key16 ShapeLineMirroredKey { get; set; }

        /// <summary> TableItemShapeMark-Schlüssel. </summary>
        [NotNull] Key16[] ShapeMarkKeys { get; set; }

        /// <summary> Stichdichte. </summary>
        Key16 StitchDensityKey { get; set; }

        /// <summary> Gruppierungsfaktor. </summary>
        ushort GroupFactor { get; set; }

        /// <summary> Maschenlänge Rand vorne </summary>
        Key16 StitchLengthBorderKeyFront { get; set; }

        /// <summary> Maschenlänge Rand hinten </summary>
        Key16 StitchLengthBorderKeyRear { get; set; }

        /// <summary> Breite des Randes vorne. </summary>
        ushort StitchLengthBorderWidthFront { get; set; }

        /// <summary> Breite des Randes hinten. </summary>
        ushort StitchLengthBorderWidthRear { get; set; }

        /// <summary> Gruppierungs-Id. </summary>
        ushort GroupFactorId { get; set; }

        /// <summary> Liegt dieser Startpunkt am Anfang der Geometrie? </summary>
        bool IsStartGeometry { get; set; }

        /// <summary> Links-/ Rechts-Versatz in Maschen </summary>
        Position<int> DeviationPositionInStitches { get; set; }

        /// <summary> Effektive Kurvenlänge in cm </summary>
        double EffectiveCurveLengthInCm { get; set; }

        /// <summary> Flag, ob die Überwachungsstrecke überschritten wird. </summary>
        bool IsMonitoringDistanceExceed { get; set; }

        /// <summary> Zeigt auf Linienebene, ob es Inkonsistenzen gibt. </summary>
        ShapeLineErrorState ErrorState { get; set; }

        /// <summary> Zielposition in Maschen. </summary>
        Position<int> TargetPositionInStitches { get; set; }
        
        /// <summary> Optionen der Rasterberechnung. </summary>
        IRasterizeInformationViewModel RasterizeInformationViewModel { get; }

        /// <summary> Liste der untergeordneten Linien. </summary>
        ReadOnlyObservableCollection<ITableItemShapeLineViewModel> SubTableItemShapeLineCollection { get; }

        /// <summary> Zielposition in Maschen. Horizontal. </summary>
        int TargetPositionInStitchesX { get; set; }

        /// <summary> Zielposition in Maschen. Vertikal. </summary>
        int TargetPositionInStitchesY { get; set; }

        /// <summary> Kurvenparameter der Hauptlinie. </summary>
        [NotNull] 
        ICurveParameterRef CurveParameterForMainLine { get; }

        /// <summary> Whether the line is shown (the stepping info lists only shown lines); kept as set, a new line is shown. </summary>
        bool IsVisible { get; set; }

        /// <summary> Whether the line is hidden: the other form of <see cref="IsVisible"/>. </summary>
        bool IsHidden { get; }

        /// <summary> The type of the line (the DXF export's; kept as set). </summary>
        ShapeLineType ShapeLineType { get; set; }

        /// <summary> The formula references the used-flag check reads: kept as set. </summary>
        Key16 CircumferenceI { get; set; }

        /// <summary> Kept as set. </summary>
        Key16 MirroringXI { get; set; }
        /// <summary> How often the line was met up and down by the catch fixer's placement (kept as set). </summary>
        int ApparitionUpDownCounter { get; set; }
        /// <summary> The line's bend type (the size line correction's shift of all points reads it; kept as set). </summary>
        Lanvemex.Components.Data.PatternData.Translation.BendType BendType { get; set; }

        /// <summary> Whether a dart line's worker line is drawn (the size line correction hides it above the base size; kept as set). </summary>
        bool DrawLocationWorkerLine { get; set; }
    }
}
