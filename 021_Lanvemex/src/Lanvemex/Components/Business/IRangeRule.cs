using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Range rule
    /// </summary>
    /// 
    [Guid("2F60A7D4-C2D3-4F0F-8A6B-6BF46E93B4C1")]
	public interface IRangeRule : IValidationRule
    {
        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        decimal Minimum { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        decimal Maximum { get; set; }
    }
}
