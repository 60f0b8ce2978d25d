namespace A
{
    /// <summary>
    /// Pool of the constants the obfuscator took out of the code: each call reads the value at a
    /// byte offset of <see cref="ConstantTable"/>.
    /// </summary>
    internal static class CUJ
    {
        internal static int J(int offset)
        {
            return ConstantTable.ReadInt32(offset);
        }

        internal static long acqr(int offset)
        {
            return ConstantTable.ReadInt64(offset);
        }

        internal static float acqs(int offset)
        {
            return ConstantTable.ReadSingle(offset);
        }

        internal static double acqt(int offset)
        {
            return ConstantTable.ReadDouble(offset);
        }
    }
}
