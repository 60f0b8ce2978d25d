/*
 * Serves as the base of the search argument classes. It fixes IsPatternElement once at
 * construction and stores an array of BitArray results for callers to set and read.
 */
using System.Collections;

namespace Lanvemex.Vision.Decoration.Controllers
{
    abstract class SearchArgsBase
    {
        /// <summary>
        /// Because this field is readonly, each subclass fixes it through its base constructor
        /// call.
        /// </summary>
        private readonly bool isPatternElement;
        /// <summary>
        /// This is null until assigned, and the array and its BitArrays are shared by reference.
        /// </summary>
        BitArray[] resultPositions;

        protected SearchArgsBase(bool isPatternElement)
        {
            this.isPatternElement = isPatternElement;
        }

        public bool IsPatternElement
        {
            get
            {
                return this.isPatternElement;
            }
        }

        public BitArray[] ResultPositions
        {
            get
            {
                return resultPositions;
            }

            set
            {
                resultPositions = value;
            }
        }
    }
}
