using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Creates repetitions of pattern elements and knitting elements.
    /// </summary>
    [Guid("96FD21CD-5FA8-40D7-994F-24EFDD46ADDC")]
    public interface IPatternElementRepetition
    {
        /// <summary>
        /// Gets a value indicating whether the repetitions are valid.
        /// </summary>
        bool HasValidRepetitions { get; }

        /// <summary>
        /// Gets the increasing step size.
        /// </summary>
        Dimension<int> IncreasingStepSize { get; }

        /// <summary>
        /// Gets the last repetition factor.
        /// </summary>
        Dimension<int> LastRepetitionFactor { get; }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        IEnumerable<EvidenceMessage> Messages { get; }

        /// <summary>
        /// Gets the type of the repetition.
        /// </summary>
        RepetitionType RepetitionType { get; }

        /// <summary>
        /// Gets the source knitting element.
        /// </summary>
        IKnittingElementData SourceKnittingElement { get; }

        /// <summary>
        /// Gets the source pattern element.
        /// </summary>
        IPatternElementData SourcePatternElement { get; }

        /// <summary>
        /// Gets the knitting element expanded with repetitions.
        /// </summary>
        /// <param name="expansion">The expansion.</param>
        /// <returns>The knitting element with repetitions.</returns>
        IKnittingElementData GetKnittingElementWithRepetitions(Dimension<int> expansion);

        /// <summary>
        /// Gets the last pattern element with repetitions.
        /// </summary>
        /// <returns>The pattern element with repetitions.</returns>
        IPatternElementData GetLastPatternElementWithRepetitions();

        /// <summary>
        /// Gets the pattern element expanded with repetitions.
        /// </summary>
        /// <param name="expansion">The expansion.</param>
        /// <returns>The pattern element with repetitions.</returns>
        IPatternElementData GetPatternElementWithRepetitions(Dimension<int> expansion);

        /// <summary>
        /// Initializes with the specified pattern element.
        /// </summary>
        /// <param name="data">The pattern element.</param>
        void Init(IPatternElementData data);

        /// <summary>
        /// Initializes with the specified knitting element.
        /// </summary>
        /// <param name="data">The knitting element.</param>
        /// <param name="isDesign">if set to <c>true</c> the knitting element is a design.</param>
        void Init(IKnittingElementData data, bool isDesign);

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        /// <summary>
        /// Writes the time traces.
        /// </summary>
        void WriteTimeTraces();
    }
}
