namespace Lanvemex.Infrastructure
{
    /// <summary>
    /// Memory helpers that the heaps call.
    /// </summary>
    public static class MarshalUtility
    {
        /// <summary>
        /// Sets every element of the array to the value.
        /// </summary>
        public static void SetMemory<T>(T[] array, T value)
        {
            for (int i = 0; i < array.Length; i++)
                array[i] = value;
        }
    }
}
