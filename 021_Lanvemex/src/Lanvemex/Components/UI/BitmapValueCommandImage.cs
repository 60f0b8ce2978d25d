namespace Lanvemex.Components.UI
{
    /// <summary>A command's image, given by the path of its bitmap.</summary>
    public class BitmapValueCommandImage
    {
        public BitmapValueCommandImage(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
