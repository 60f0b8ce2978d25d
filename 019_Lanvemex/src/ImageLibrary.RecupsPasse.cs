namespace Lanvemex
{
    // Declares the types that the well-known table of DependencyInjectionFactory names and the tree
    // doesn't hold: they belong to the larger program. Only what the table uses is written, so that
    // the table builds.

    public static partial class ImageLibrary
    {
        public static class RecupsPasse
        {
            public class Recup : Interfaces.IRecup { }
        }
    }
}
