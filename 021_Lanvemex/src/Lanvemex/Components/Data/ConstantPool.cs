namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The constant pool of the obfuscator (<see cref="A.CUJ"/>, the hidden constant pool) under the
    /// name the code outside A calls: an int and a double at a byte offset of the pool (the template 73's
    /// and the single shape business's reads).
    /// </summary>
    internal static class ConstantPool
    {
        internal static int Int32(int offset) => A.CUJ.J(offset);

        internal static double Double(int offset) => A.CUJ.acqt(offset);
    }
}
