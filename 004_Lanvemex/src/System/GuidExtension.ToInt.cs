namespace System
{
    public static partial class GuidExtension
    {
        /// <summary>
        /// Folds the identifier into a number that is the same on every run and never negative,
        /// so ToColor can use it as a palette index: the sum of its 16 bytes.
        /// </summary>
        private static int ToInt(Guid guid)
        {
            int sum = 0;
            foreach (byte part in guid.ToByteArray())
                sum += part;
            return sum;
        }
    }
}
