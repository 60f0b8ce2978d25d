/*
 * Extends SearchArgsBase with the inputs for a needle search: a kind, the element data, a list of
 * positions, a pattern element with its option flags, an inverse switch, and front and rear
 * values. The constructor passes true to the base, so IsPatternElement reports true for every
 * instance of this sealed class. All other members are plain fields behind get/set properties,
 * with no validation.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

using Lanvemex.Components.Business;

namespace Lanvemex.Vision.Decoration.Controllers
{
    /// <summary>
    /// parameters for needle search
    /// </summary>
    sealed class NeedleSearchArgs : SearchArgsBase
    {
        /// <summary>
        /// This is false by default, and only a caller writing IsInverse changes it.
        /// </summary>
        bool isInverse;
        NeedleDataKind kind;
        IRegionizedKnittingElementData regionizedKnittingElement;
        /// <summary>
        /// The list is held by reference, so items a caller adds after assigning it are also seen
        /// through this property. It is null until set.
        /// </summary>
        List<Position<int>> knittingElementPositions;
        IPatternElementData patternElement;
        /// <summary>
        /// This struct is copied in and out. To change one flag, read it into a local, change the
        /// local, and assign it back.
        /// </summary>
        PatternElementOptions patternElementOptions;
        /// <summary>
        /// This is a plain pair of ints, zero by default, with no range check.
        /// </summary>
        int valueFront, valueRear;

        /// <summary>
        /// ctor
        /// </summary>
        public NeedleSearchArgs()
            : base(true)
        {
        }

        public bool IsInverse
        {
            get
            {
                return isInverse;
            }

            set
            {
                isInverse = value;
            }
        }

        public NeedleDataKind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        public IRegionizedKnittingElementData RegionizedKnittingElement
        {
            get
            {
                return regionizedKnittingElement;
            }
            set
            {
                regionizedKnittingElement = value;
            }
        }

        public List<Position<int>> KnittingElementPositions
        {
            get
            {
                return knittingElementPositions;
            }
            set
            {
                knittingElementPositions = value;
            }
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

        public int ValueFront
        {
            get
            {
                return valueFront;
            }
            set
            {
                valueFront = value;
            }
        }

        public int ValueRear
        {
            get
            {
                return valueRear;
            }
            set
            {
                valueRear = value;
            }
        }
    }
}
