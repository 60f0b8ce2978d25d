using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Manages control data in a matrix oriented way for areas reaching from one border to the corresponding opposite border of the region.
    /// </summary>
    /// A RowRangeGrouper manages in one region all control data ranges of one matrix, that is for example all color command blocks,
    /// all colors and kind commands or all color and sectional kind commands form one RowRangeGrouper.
    /// The grouper then builds an area for each value combination (like color and sectioning) over the whole height of the pattern.
    [Guid("38425414-8EC6-4196-9B2A-D23221DA5827")]
    public interface IRowRangeGrouper
    {
        /// <summary>
        /// Creates the row range groups for the given KE.
        /// </summary>
        /// <param name="ke">the ke.</param>
        /// <returns>if the creation of ranges was successfull</returns>
        bool CreateRowRangeGroups(Data.PatternData.KnittingElement.IRegionizedKnittingElementData ke );
        
        /// <summary>
        /// Returns the available grouper row ranges for an opv[data key].
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>list keys of IgControlDataRange</returns>
        [JetBrains.Annotations.CanBeNull]
        IEnumerable<Data.Key16> GetAvailableSubKeys(Data.Key16 key);
        
        /// <summary>
        /// Determines whether the specified key for a control/need data range is used.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if [is used] [the specified ke]; otherwise, <c>false</c>.</returns>
        bool IsUsed(Data.Key16 key);

        /// <summary>
        ///     Is the grouper valid/has any entries?
        /// </summary>
        bool HasEntries{get;}
    }
}
