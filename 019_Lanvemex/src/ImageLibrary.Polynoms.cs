namespace Lanvemex
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public static partial class ImageLibrary
    {
        public static class Polynoms
        {
            public class Polynom : Interfaces.IPolynom { }
        }
    }
}
