namespace A
{
    /// <summary>
    /// Reader of the embedded resource behind <see cref="MH"/>. It decodes nothing: it hands back
    /// the bytes of the stream as they are, and nothing when there is no stream (the resource is
    /// missing). The key is not used.
    /// </summary>
    internal static class QH
    {
        internal static byte[] ReadResource(long key, System.IO.Stream stream)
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
