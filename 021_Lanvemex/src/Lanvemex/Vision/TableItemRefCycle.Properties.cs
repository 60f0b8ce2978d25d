/*
 * Declares the cycle behavior field, which starts as Empty.
 */
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Vision
{
    internal sealed partial class TableItemRefCycle
	{
		#region Member

		private CycleBehaviorType cycleBehavior = CycleBehaviorType.Empty;

		#endregion
	}
}
