namespace Lanvemex.Components.Data.Vectors
{
    /// <remarks>
    /// This structure is NOT XTerminal-relevant.
    /// </remarks>
    public struct BitmapBuffer
    {
        /// <summary>
        /// Raw symbol bitmap bytes; an array of these is returned per symbol.
        /// </summary>
        public byte[] Buffer;
    }
}
