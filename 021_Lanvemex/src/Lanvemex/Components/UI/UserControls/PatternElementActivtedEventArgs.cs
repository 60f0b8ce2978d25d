/*
 * Carries the pattern element that was activated. The private setter fixes it when the arguments
 * are built, so handlers cannot replace it.
 */
using Lanvemex.Components.Data.PatternData.PatternElement;
using System;

namespace Lanvemex.Components.UI.UserControls
{
    public class PatternElementActivtedEventArgs : EventArgs
    {
        private IPatternElementData _patternElement;

        public PatternElementActivtedEventArgs(IPatternElementData element)
        {
            this.PatternElement = element;
        }

        public IPatternElementData PatternElement
        {
            get { return _patternElement; }
            private set { _patternElement = value; }
        }
    }
}
