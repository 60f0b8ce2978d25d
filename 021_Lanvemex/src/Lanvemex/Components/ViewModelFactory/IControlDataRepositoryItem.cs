/*
 * An item that wraps a control data object, reached through ControlData, while also implementing
 * the read-write control data and clone interfaces itself, plus display and indicator values for
 * presentation.
 */
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Because TControlData is declared out, an item for a more derived control data type can be
    /// used where a base control data type is expected.
    /// </summary>
    public interface IControlDataRepositoryItem<out TControlData> : IRepositoryItem, IControlDataBaseRw, ILanvemexCloneable<IControlDataBaseRw>
        where TControlData : IControlDataBaseRw
    {
        TControlData ControlData { get; }

        string DisplayText { get; }

        string DisplayTextWithValue { get; }

        Color IndicatorColor { get; }

        string IndicatorIconResource { get; }

        string IndicatorText { get; }
    }
}
