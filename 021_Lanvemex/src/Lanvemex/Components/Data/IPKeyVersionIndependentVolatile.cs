
namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Contains all keys to the VersionIndependentPropertyBag which are used directly in the application.
    /// </summary>
    /// <remarks>
    /// !!!ATTENTION!!! since fourth quarter 2016, we changed all those keys with numbers behind the first three chars !!!ATTENTION!!!
    /// !!!when adding new enum members PLEASE alter this remark so it fits to the last enum member!!!
    /// </remarks>
    public enum IPKeyVersionIndependentVolatile : ushort
    {
        //*********************************
        //**  Knitting Element Number    **
        //*********************************
        /// <summary>
        /// Get a new number for the next saved knitting element
        /// </summary>
        IncreasedNextKnittingElementNumber = 20001,
        /// <summary>
        /// Temporarily store a new number for patterns which is not yet assigend. Also store the rest number from old patterns which has been deleted and which could be used again.
        /// </summary>
        /// <remarks>Original name:
        /// PatternNumberRepository</remarks>
        IncreasedNextPatternNumber = 20002,
        /// <summary>
        /// Get a new number for the next saved shape
        /// </summary>
        IncreasedNextShapeNumber = 20003,
    }
}
