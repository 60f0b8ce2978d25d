/*
 * Holds the given byte array by reference in a writable internal field.
 */
namespace A
{
    internal sealed class ZC {
        internal byte[] Source;
        internal ZC(byte[] source)
        {
            Source = source;
        }
    }
}
