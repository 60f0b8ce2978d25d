using System.Collections;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Singleton parser that evaluates a query built by ISearchQueryBuilder against SourceRows.
    /// SourceRows must be set before searching. Each result is an array of BitArray, one per row,
    /// with one bit per hit position.
    /// </summary>
    [SingletonAttribute]
    [Guid("6CAFE0AE-C507-4431-99A3-28D43A686A48")]
    public interface ISearchQueryParser
    {
        /// <summary>
        /// Gets or sets the source rows.
        /// </summary>
        /// <value>
        /// The source rows.
        /// </value>
        IRowData[] SourceRows { get; set; }

        /// <summary>
        /// Searches the nd.
        /// </summary>
        /// <param name="searchCommand">The search command.</param>
        /// <returns>returns 2 Dimensional BitArray[]</returns>
        BitArray[] SearchNd(string searchCommand);

        /// <summary>
        /// Searches the nd.
        /// </summary>
        /// <param name="searchCommand">The search command.</param>
        /// <returns>returns 2 Dimensional BitArray[]</returns>
        BitArray[] SearchNd2(string searchCommand);
    }
}
