/*
 * Declares a pattern properties control that is initialised with pattern data and refreshed
 * through Update; it also carries the ICleanup contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.Pattern;
    using Lanvemex.Components.Infrastructure;
    using System;

    [System.Runtime.InteropServices.Guid("4B51EFCB-2E73-40EF-84EA-98CF736E649C")]
    public interface IPatternProperties : ICleanup
    {
        void Init(IPatternData patternData);

        void Update();
    }
}
