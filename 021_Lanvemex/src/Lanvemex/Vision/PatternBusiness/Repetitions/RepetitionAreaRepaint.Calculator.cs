using Lanvemex.Components.Business;

namespace Lanvemex.Vision.PatternBusiness.Repetitions
{
    internal sealed partial class RepetitionAreaRepaint
    {
        /// <summary>
        ///     Makes a repetition calculator for the source element (the knitting element, else
        ///     the pattern element) and takes over its messages; false when the source's marks
        ///     give no valid repetition.
        /// </summary>
        private bool UpdateSourceKnittingElement()
        {
            mMessages.Clear();
            RepetitionCalculator = null;
            if ( SourceKnittingElement == null && SourcePatternElement == null)
            {
                return false;
            }

            // Ranges A and B give an increasing repetition; without them, the marked repetition
            // area (deselected or selected needles) gives a mirror repetition.
            RepetitionCalculatorBase calculator = new IncreasingRepetitionCalculator( SourceKnittingElement, SourcePatternElement, IsDesign);
            if ( !calculator.IsValid)
            {
                var mirrorCalculator = new MirrorRepetitionCalculator( SourceKnittingElement, SourcePatternElement, IsDesign);
                if ( mirrorCalculator.IsValid)
                {
                    calculator = mirrorCalculator;
                }
            }
            mMessages.AddRange( calculator.Messages);
            if ( !calculator.IsValid)
            {
                return false;
            }

            RepetitionCalculator = calculator;
            RepetitionType = RepetitionType.Simply;
            RepetitionElementDrawingSize = calculator.RepetitionElementDrawingSize;
            return true;
        }
    }
}
