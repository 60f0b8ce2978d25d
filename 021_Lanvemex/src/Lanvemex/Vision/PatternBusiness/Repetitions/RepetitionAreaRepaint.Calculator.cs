using Lanvemex.Components.Business;

namespace Lanvemex.Vision.PatternBusiness.Repetitions
{
    internal sealed partial class RepetitionAreaRepaint
    {
        /// <summary>
        ///     Makes the repetition calculator for the source element (the knitting element, else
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

            // Ranges A and B (an increasing repetition) are the marks a calculator of the tree reads.
            var calculator = new IncreasingRepetitionCalculator( SourceKnittingElement, SourcePatternElement, IsDesign);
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
