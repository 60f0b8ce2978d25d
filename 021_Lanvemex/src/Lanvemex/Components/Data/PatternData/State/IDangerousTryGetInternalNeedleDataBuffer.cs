namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Gives direct access to the internal buffer of a needle data.
    /// </summary>
    /// <typeparam name="T">element type of the buffer</typeparam>
    public interface IDangerousTryGetInternalNeedleDataBuffer<T> where T : struct
    {
        /// <summary>
        /// Returns the internal buffer, if available.
        /// </summary>
        /// <param name="buffer">the internal buffer</param>
        /// <returns>true if the buffer could be returned</returns>
        bool TryGetInternalBuffer(out T[] buffer);
    }
}
