using A;

namespace Lanvemex
{
    /// <summary>
    /// The hidden string pool under the name the Vision control data kinds read it by:
    /// <c>ObscuredString.Get(id)</c> is the string at that id of the pool (<see cref="HUJ"/>).
    /// Nothing here decodes the pool.
    /// </summary>
    internal static class ObscuredString
    {
        public static string Get(int id)
        {
            return HUJ.J(id);
        }
    }
}
