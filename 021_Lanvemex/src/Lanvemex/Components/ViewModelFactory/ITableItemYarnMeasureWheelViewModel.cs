using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableItemRefYarnMeasureWheel"/> Schicht. </summary>
    public interface ITableItemYarnMeasureWheelViewModel : ITableItemRefBaseViewModel<ITableItemRefYarnMeasureWheel>
    {
        /// <summary> Event zum Melden, dass sich die Eigenschaften geändert haben. </summary>
        event EventHandler<EventArgs<TableItemRefYarnMeasureWheelProperties>> ItemChanged;
        
        /// <summary> Schlüssel des Fadenführers </summary>
        Key16 YarnCarrierKey { get; set; }

        /// <summary> Korrektur des Garnmeßrades </summary>
        double Correction { get; set; }

        /// <summary> Flag das angibt, ob das Garnmeßrad links angebaut ist. </summary>
        bool IsLeft { get; } 

        /// <summary> Flag das angibt, ob das Garnmeßrad rechts angebaut ist. </summary>
        bool IsRight { get; }

        /// <summary> Beschreibung. </summary>
        [NotNull]
        string Description { get; set; }
    }
}
