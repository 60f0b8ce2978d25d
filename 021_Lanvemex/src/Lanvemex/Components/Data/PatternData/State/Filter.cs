/*
 * Immutable pairing of a predicate with an include or exclude mode; FilterCollection applies these
 * in order.
 */
namespace Lanvemex.Components.Data.PatternData.State
{
	public class Filter<T>
	{
		private readonly FilterFunc<T> filteredFunc;

		private readonly FilterMode mode;

		public FilterFunc<T> FilteredFunc => filteredFunc;

		public FilterMode Mode => mode;

		public Filter(FilterFunc<T> filter, FilterMode mode)
		{
			filteredFunc = filter;
			this.mode = mode;
		}
	}
}
