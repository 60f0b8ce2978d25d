/*
 * Declares a controller that is initialised with pattern data and can be cancelled; it raises
 * RunStatusChanged with a boolean payload and does not extend ICleanup.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Pattern;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("805AA5E9-986A-4EB1-9828-33506453C4AE")]
    public interface ICreateSintralSequenceAllController
    {
        FrameworkElement View { get; }

        void Init(IPatternData patternData);

        void Cancel();

        event EventHandler<EventArgs<bool>> RunStatusChanged;
    }
}
