using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.PatternBusiness.Repetitions
{
    /// <summary>
    ///     Stores and calculates the repetitions of a given pattern.
    /// </summary>
    internal sealed partial class RepetitionAreaRepaint : IPatternElementRepetition
    {
        /// <summary>
        ///     Associates repetition sizes with pattern elements.
        /// </summary>
        private readonly IDictionary<Dimension<int>, IStateDataPresenter> mDictPatternElementRepetitions =
            new Dictionary<Dimension<int>, IStateDataPresenter>();

        /// <summary>
        /// The messages list is exposed read-only through Messages.
        /// </summary>
        private readonly List<EvidenceMessage> mMessages = new List<EvidenceMessage>();

        #region Stopwatch

        /// <summary>
        /// The timer and trace list are static and shared by all instances. Each constructor
        /// restarts the timer, so tick values taken before a new instance is created can become
        /// larger than the values read after it.
        /// </summary>
        internal static Stopwatch mTimer = Stopwatch.StartNew();
        internal static List<Tuple<string, long>> mTimerTraces = new List<Tuple<string, long>>();

        #endregion Stopwatch

        #region ctor

        public RepetitionAreaRepaint()
        {
            // Only the elapsed-tick differences within one method are recorded, so the restart
            // affects traces only when it happens between the two readings.
            mTimer.Restart();
        }

        #endregion ctor

        #region Properties

        /// <summary>
        ///     Returns true if repetitions exists
        /// </summary>
        public bool HasValidRepetitions => RepetitionType != RepetitionType.Invalid;

        /// <summary>
        ///     Returns the designs stroke bias of the repeats.
        /// </summary>
        public Dimension<int> IncreasingStepSize => RepetitionCalculator.IncreasingStepSize;

        /// <summary>
        ///     Gets or sets if the element is in design view .
        /// </summary>
        public bool IsDesign { get; private set; }

        /// <summary>
        ///     The number of last repetitions that fit into the knitted element.
        /// </summary>
        public Dimension<int> LastRepetitionFactor { get; private set; }

        /// <summary>
        ///     Returns a list of evidence messages.
        /// </summary>
        public IEnumerable<EvidenceMessage> Messages => mMessages;

        /// <summary>
        ///     Gets or sets the repetition element drawing size.
        /// </summary>
        public Size RepetitionElementDrawingSize { get; set; }

        /// <summary>
        ///     Repetition type of the element. AdvancedKnit, Body or ShoulderShaping.
        /// </summary>
        public RepetitionType RepetitionType { get; private set; }

        /// <summary>
        ///     Gets or sets the size of the source element.
        /// </summary>
        public Size SourceElementSize { get; set; }

        /// <summary>
        ///     Gets the source knitting element.
        /// </summary>
        public IKnittingElementData SourceKnittingElement { get; private set; }

        /// <summary>
        ///     Gets the source pattern element.
        /// </summary>
        public IPatternElementData SourcePatternElement { get; private set; }

        /// <summary>
        ///     Repetition calculator. Start class to calc repetition sizes.
        /// </summary>
        internal RepetitionCalculatorBase RepetitionCalculator { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        ///     Initializes the instance.
        /// </summary>
        /// <param name="data">The pattern element to initialize with.</param>
        public void Init(IPatternElementData data)
        {
            // Passing the same element again returns at once and keeps the existing cache and
            // state.
            if ( SourcePatternElement == data)
            {
                return;
            }

            #region Debug Data

            mTimerTraces.Add( new Tuple<string, long>($"Init:{data.MetaData.Name}", 0 ));
            long preTicks = mTimer.ElapsedTicks;

            #endregion Debug Data

            // Reset runs first so that cached elements of a previous source element are never
            // returned for this one.
            Reset();
            SourcePatternElement = data;
            // When the knitting element cannot be updated, repetitions are switched off, so the
            // getters below return null.
            if ( !UpdateSourceKnittingElement())
            {
                RepetitionType = RepetitionType.Invalid;
            }
            if ( RepetitionType != RepetitionType.Invalid)
            {
                // The cache is filled with the (0, 0) expansion, and LastRepetitionFactor is set,
                // so GetLastPatternElementWithRepetitions has a result right after Init.
                GetPatternElementWithRepetitions( new Dimension<int>( 0, 0));
            }

            #region Debug Data

            long postTicks = mTimer.ElapsedTicks;

            mTimerTraces.Add( new Tuple<string, long>(
                                  "Init Ended", postTicks - preTicks));

            #endregion Debug Data
        }

        /// <summary>
        ///     This algorithm calculates the repetition information. It has
        ///     the following steps shown in raw pseudo code.
        ///     (1) for every knitting module : check what repetitions are active and associated with this module
        ///     (i) retrieve state data (row data etc.) where the repetition1 module (dark gray areas)
        ///     is and retrieve the state data
        ///     (i) retrieve state data (row data etc.) where the second repetition module (orange areas)
        ///     is and retrieve the state data
        ///     (2) convert these state data to actual pattern element / state data
        ///     the actual knitting element now contains the desired repetitions (assuming
        ///     no caching was enabled)
        ///     (If caching is enabled and the repetition parameter value is not new, the actual repetitionLayoutArea is retrieved
        ///     from the internal cache.)
        /// </summary>
        public void Init( IKnittingElementData data, bool isDesign)
        {
            // Passing the same element again returns at once, and IsDesign is then not updated
            // either.
            if ( SourceKnittingElement == data)
            {
                return;
            }

            #region Debug Data

            mTimerTraces.Add( new Tuple<string, long>($"Init:{data.MetaData.Name}", 0 ));
            long ticks = mTimer.ElapsedTicks;

            #endregion Debug Data

            // Reset clears SourcePatternElement, so after this overload pattern elements are no
            // longer generated until the pattern Init is called.
            Reset();
            SourceKnittingElement = data;
            IsDesign = isDesign;
            if ( !UpdateSourceKnittingElement())
            {
                RepetitionType = RepetitionType.Invalid;
            }

            #region Debug Data

            long ticks2 = mTimer.ElapsedTicks;

            mTimerTraces.Add( new Tuple<string, long>(
                                  "Init isDesign Ended:", ticks2 - ticks ));

            #endregion Debug Data
        }

        /// <summary>
        ///     The patternElement with repetitions is returned for the given repetition parameter expansion.
        ///     The patternElement is cached to speedup internal calculations.
        /// </summary>
        /// <param name="expansion">Horizontal width repetition and vertical height repetition</param>
        /// <returns>The patternElement with given repetitions.</returns>
        public IPatternElementData GetPatternElementWithRepetitions( Dimension<int> expansion)
        {
            if ( RepetitionCalculator == null)
            {
                return null;
            }

            // The cache is keyed by the calculated repetition factor, not by the requested
            // expansion, so different expansions that give the same factor share one entry.
            var dims = RepetitionCalculator.GetRepetitionFromExpansion( expansion);

            // The cache is checked before the type check. This is consistent because Reset clears
            // the cache whenever the type is reset.
            if ( mDictPatternElementRepetitions.ContainsKey( dims))
            {
                // LastRepetitionFactor is updated on a cache hit too, so the Last getters always
                // refer to the latest request.
                LastRepetitionFactor = dims;
                return mDictPatternElementRepetitions[dims] as IPatternElementData;
            }

            if ( RepetitionType == RepetitionType.Invalid || SourcePatternElement == null)
            {
                return null;
            }
            #region Debug

            long preTicks = mTimer.ElapsedTicks;

            #endregion Debug

            // Note: this is where machines are reconfigured.
            LastRepetitionFactor = dims;
            IPatternElementData innerElem = RepetitionCalculator.CreatePatternElement( dims);
            // The entry is stored even when it is null, so a later request with the same factor
            // returns the same result without generating it again.
            mDictPatternElementRepetitions[dims] = innerElem;

            #region Debug Data

            long postTicks = mTimer.ElapsedTicks;

            mTimerTraces.Add( new Tuple<string, long>(
                                  $"GetPatternElementWithRepetitions:(({expansion.Width}.{expansion.Height})) Ended", postTicks - preTicks));

            #endregion Debug Data

            return innerElem;
        }

        /// <summary>
        ///     The knittingElement with repetitions is returned for the given repetition parameter expansion.
        /// </summary>
        /// <param name="expansion">Horizontal width repetition and vertical height repetition</param>
        /// <returns>The knittingElement with given repetitions.</returns>
        public IKnittingElementData GetKnittingElementWithRepetitions( Dimension<int> expansion)
        {
            if ( RepetitionCalculator == null)
            {
                return null;
            }

            // The factor is calculated before the type check, but nothing is changed unless a
            // knitting element is generated.
            var dims = RepetitionCalculator.GetRepetitionFromExpansion( expansion);

            if ( RepetitionType == RepetitionType.Invalid || SourceKnittingElement == null)
            {
                return null;
            }


            #region Debug Data

            long preTicks = mTimer.ElapsedTicks;

            #endregion Debug Data

            // The generated knitting element is not stored in the cache, so each call builds it
            // again.
            LastRepetitionFactor = dims;
            IKnittingElementData innerElem = RepetitionCalculator.CreateKnittingElement( dims);

            #region Debug

            long postTicks = mTimer.ElapsedTicks;

            mTimerTraces.Add( new Tuple<string, long>(
                                  $"GetKnittingElementWithRepetitions:(({expansion.Width}.{expansion.Height})) Ended:", postTicks - preTicks));

            #endregion Debug
            return innerElem;
        }

        /// <summary>
        ///     Resets the internal state such that after calling this method, the instance is as it
        ///     were just created.
        /// </summary>
        public void Reset()
        {
            SourcePatternElement = null;
            RepetitionType = RepetitionType.Invalid;
            SourceKnittingElement = null;
            // Clearing the cache here is what lets the cache checks elsewhere rely on entries
            // belonging to the current source element.
            mDictPatternElementRepetitions.Clear();
        }

        public IPatternElementData GetLastPatternElementWithRepetitions()
        {
            // The entry for the factor of the latest request is looked up. The result is null when
            // there is none or when the stored value is not a pattern element.
            if ( mDictPatternElementRepetitions.ContainsKey( LastRepetitionFactor))
            {
                return mDictPatternElementRepetitions[LastRepetitionFactor] as IPatternElementData;
            }
            return null;
        }

        /// <summary>
        ///     Collects the time traces in a text and clears them.
        /// </summary>
        public void WriteTimeTraces()
        {
            var sb = new StringBuilder( " \r\n");
            foreach ( Tuple<string, long> tuple in mTimerTraces)
            {
                sb.AppendLine();
                // Labels are padded to 44 characters so that the elapsed values line up in one
                // column.
                sb.AppendFormat( "{0} elapsed {1}", ( tuple.Item1 + " ").PadRight( 44), tuple.Item2);
            }
            sb.AppendLine();
            sb.Append( "Total runtime");
            // The shared trace list is emptied, so each call covers only the traces recorded since
            // the previous call.
            mTimerTraces.Clear();
        }

        public IKnittingElementData GetLastKnittingElementWithRepetitions()
        {
            // This looks in the same pattern cache and returns an entry only if it is also a
            // knitting element, otherwise null.
            if ( mDictPatternElementRepetitions.ContainsKey( LastRepetitionFactor))
            {
                return mDictPatternElementRepetitions[LastRepetitionFactor] as IKnittingElementData;
            }
            return null;
        }

        #endregion Methods
    }
}
