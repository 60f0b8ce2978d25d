namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Returns the data matching a set of filters.
    /// </summary>
    /// <typeparam name="T">type of the filtered data</typeparam>
    public interface IFilter<T>
    {
        /// <summary>
        /// Returns the matching items as an array built from the given filter collection.
        /// </summary>
        T[] GetFilteredData(FilterCollection<T> filtercollection);
    }
}
