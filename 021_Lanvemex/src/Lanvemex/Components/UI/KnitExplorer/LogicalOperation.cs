/*
 * AND or OR combinator; AND is 0, the default.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public enum LogicalOperation
	{
		AND = 0,
		OR
	}
}
