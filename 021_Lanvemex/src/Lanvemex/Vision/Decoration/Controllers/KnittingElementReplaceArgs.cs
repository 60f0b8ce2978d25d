/*
 * Gathers a knitting element's data, a pattern element with its option flags, front and rear
 * values, offsets and shape settings into one mutable argument object. Every property is a plain
 * get/set over its own field, with no validation and no link between properties, so the caller
 * must keep them consistent. Reference-typed members start null, int members start at zero, and
 * the bool starts false until assigned.
 */
using System.Windows;

using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Decoration.Controllers
{
    sealed class KnittingElementReplaceArgs
    {
        private NeedleDataKind kind;
        private IRegionizedKnittingElementData regionizedKnittingElement;
        private IPatternElementData patternElement;
        /// <summary>
        /// The front and rear values are kept apart, and nothing here relates them or limits their
        /// range.
        /// </summary>
        private int valueFront, valueRear;
        /// <summary>
        /// The default is false, so a caller that never sets this gets the false behaviour.
        /// </summary>
        private bool canReplaceKnittingElementMultiple;
        /// <summary>
        /// The offsets are stored exactly as given, negative values included, with no bounds check.
        /// </summary>
        private int knittingElementOffsetX, knittingElementOffsetY;
        /// <summary>
        /// This is held by value, so later changes to the caller's own copy of the struct are not
        /// seen here.
        /// </summary>
        private PatternElementOptions patternElementOptions;

        /// <summary>
        /// ShapeFlag and ShapeFlagKeyOrId are set independently, and nothing ties one to the other.
        /// </summary>
        private ShapeFlags shapeFlag;
        private UnionKeyOrId shapeFlagKeyOrId;

        public KnittingElementReplaceArgs()
        {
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

        public bool CanReplaceKnittingElementMultiple
        {
            get
            {
                return canReplaceKnittingElementMultiple;
            }
            set
            {
                canReplaceKnittingElementMultiple = value;
            }
        }

        public int KnittingElementOffsetX
        {
            get
            {
                return knittingElementOffsetX;
            }
            set
            {
                knittingElementOffsetX = value;
            }
        }

        public int KnittingElementOffsetY
        {
            get
            {
                return knittingElementOffsetY;
            }
            set
            {
                knittingElementOffsetY = value;
            }
        }

        /// <summary>
        /// PatternElementOptions is a struct, so a line such as
        /// args.PatternElementOptions.IsOptionColor = true does not compile. To change a flag, copy
        /// the value to a local, change the flag, and assign the local back through this setter.
        /// </summary>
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

        public ShapeFlags ShapeFlag
        {
            get
            {
                return shapeFlag;
            }
            set
            {
                shapeFlag = value;
            }
        }

        public UnionKeyOrId ShapeFlagKeyOrId
        {
            get
            {
                return shapeFlagKeyOrId;
            }
            set
            {
                shapeFlagKeyOrId = value;
            }
        }

    }
}
