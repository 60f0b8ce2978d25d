using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefYarn"/> Schicht. </summary>
    public interface ITableItemYarnViewModel : ITableItemRefBaseViewModel<ITableItemRefYarn>
    {
        /// <summary>
        /// Raised after a property of this yarn row changes; the event argument carries a
        /// TableItemRefYarnProperties value that tells listeners which property changed, so they
        /// can refresh only the affected part.
        /// </summary>
        event EventHandler<EventArgs<TableItemRefYarnProperties>> ItemChanged;

        /// <summary> Farbe des Garnes, anhand der diese visualisiert wird. </summary>
        [NotNull]
        DataColor ItemColor { get; set; }

        /// <summary> Beschreibung des Garnes. </summary>
        [NotNull]
        string Description { get; set; }

        /// <summary> Kompakter Beschreibungstext des Garnes für die Bildschirmanzeige. </summary>
        String ShortDescription { get; }

        /// <summary> Garnnummereingabe. </summary>
        [NotNull]
        string YarnNumber { get; set; }

        /// <summary> Einheiten der Garnfeinheit. </summary>
        YarnQualityUnit QualityUnit { get; set; }

        /// <summary> Garnfeinheit nach Einheit. </summary>
        double Quality { get; set; }

        /// <summary> Anzahl Fäden im Garn. </summary>
        int ThreadsInYarn { get; set; }

        /// <summary> Schlüssel des Garnbildes. </summary>
        Key16 ImageKey { get; set; }

        /// <summary> Lieferant des Garnes </summary>
        [NotNull]
        string Vendor { get; set; }
    }
}
