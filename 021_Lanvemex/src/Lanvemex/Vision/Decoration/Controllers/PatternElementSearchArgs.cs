/*
 * Adds a pattern element, its option flags and hit bookkeeping to the ResultPositions held by
 * SearchArgsBase. The constructor passes true to the base, so IsPatternElement is true here as
 * well. Each property only stores and returns its field.
 */
using System.Collections.Generic;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Vision.Decoration.Controllers
{
    sealed class PatternElementSearchArgs : SearchArgsBase
    {
        IPatternElementData patternElement;
        PatternElementOptions patternElementOptions;
        /// <summary>
        /// CompleteHits and SearchHitCounter are separate counters that start at zero. Nothing here
        /// increments them or keeps them in step with FirstHits.
        /// </summary>
        int completeHits;
        /// <summary>
        /// This is typed as IList, so any list implementation can be assigned. It is null until set
        /// and shared by reference with the caller.
        /// </summary>
        IList<Position<int>> firstHits;
        int searchHitCounter;

        public PatternElementSearchArgs()
            : base(true)
        {
        }

        public IPatternElementData PatternElement
        {
            get
            {
                return patternElement;
            }

            set
            {
                patternElement = value;
            }
        }

        public PatternElementOptions PatternElementOptions
        {
            get
            {
                return patternElementOptions;
            }

            set
            {
                patternElementOptions = value;
            }
        }

        public int CompleteHits
        {
            get
            {
                return completeHits;
            }

            set
            {
                completeHits = value;
            }
        }

        public IList<Position<int>> FirstHits
        {
            get
            {
                return firstHits;
            }

            set
            {
                firstHits = value;
            }
        }

        public int SearchHitCounter
        {
            get
            {
                return searchHitCounter;
            }

            set
            {
                searchHitCounter = value;
            }
        }

    }
}
