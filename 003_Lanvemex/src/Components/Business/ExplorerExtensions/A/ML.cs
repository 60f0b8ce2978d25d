namespace A
{
    /// <summary>
    /// Reader of the embedded resources behind <see cref="Lanvemex.Components.Business.ExplorerExtensions.ConstantTable"/>
    /// and <see cref="Lanvemex.Components.Business.ExplorerExtensions.StringTable"/>. It decodes nothing: it hands back
    /// the bytes of the stream as they are, and nothing when there is no stream (the resource is missing). The key is
    /// not used.
    /// </summary>
    internal static class ML
    {
        internal static byte[] J(long key, System.IO.Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
