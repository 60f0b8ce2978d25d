using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Multi range rule
    /// </summary>
    ///
    [Guid("2F60A7D4-C333-4F0F-8A6B-6BF46E93B4C1")]
	public interface IMultiRangeRule : IValidationRule
    {
        /// <summary>
        /// Gets the ranges.
        /// </summary>
        IList<Range> Ranges { get; }
    }
}
