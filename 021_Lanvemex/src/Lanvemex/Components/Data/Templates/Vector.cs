namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The reference to a location that a template (setter 79) gives an outline line
    /// (<c>ShapeLocationReference = new Vector(key)</c>): the location's key, kept as given.
    /// </summary>
    public struct Vector
    {
        private readonly int key;

        public Vector(int key)
        {
            this.key = key;
        }
    }
}
