/*
 * Declares a reflection control that exposes a source and a mirrored pattern element data, both
 * read-only, plus NoitifyLanguageChange for language changes.
 */
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("7DD36521-2A5A-4E37-AC3F-45772D27BB5B")]
    public interface IPatternElementReflectionControl : ICleanup
    {
        IPatternElementData PatternElementDataSource { get; }

        IPatternElementData PatternElementDataMirrored { get; }

        void NoitifyLanguageChange();
    }
}
