using System;
using System.Windows.Media;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefStitchDensity"/> Schicht. </summary>
    public interface ITableItemStitchDensityViewModel : ITableItemRefBaseViewModel<ITableItemRefStitchDensity>
    {
        /// <summary> Strichstärken-Farbe. </summary>
        Color Color { get; set; }
        
        /// <summary> Beschreibung. </summary>
        string Description { [NotNull] get; set; }
        
        /// <summary> Farbe in Datenform. </summary>
        [NotNull]
        DataColor ItemColor { get; set; }
        
        /// <summary> Stichdichte - Nadeln. </summary>
        double Needles { get; set; }
        
        /// <summary> Stichdichte - Nadeln nach dem Stricken zur Kontrolle. </summary>
        double? NeedlesAfterKnitForChecking { get; set; }
        
        /// <summary> Stichdichte - Reihen. </summary>
        double Rows { get; set; }
        
        /// <summary> Stichdichte - Reihen nach dem Stricken zur Kontrolle. </summary>
        double? RowsAfterKnitForChecking { get; set; }

        /// <summary>
        /// The wished density and the real one of the scripting console's automation
        /// (SetStitchDensity), set on the data item.
        /// </summary>
        double Wish { get; set; }

        double RealValue { get; set; }
        
        /// <summary> Formdaten. </summary>
        IShapeDataViewModel ShapeDataViewModel { get; }

        /// <summary> Übergeordnete Stichdichten-Tabelle. </summary>
        ITableStitchDensityViewModel TableStitchDensityViewModel { get; }

        /// <summary>
        /// Whether the density is assigned to a fabric piece (as its pattern or start density) or to a
        /// knitting range of its shape, whose values follow it.
        /// </summary>
        bool IsSecondaryToPrimaryAssignment();

        /// <summary> Haupttabellen Index. Tabellenbezug.  </summary>
        int MainIndex { get; }

        /// <summary> Event zur Änderung der Eigenschaften von TableItemRefStitchDensityProperties. </summary>
        event EventHandler<EventArgs<TableItemRefStitchDensityProperties>> ItemChanged;
    }
}
