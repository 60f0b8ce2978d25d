namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The reference of a style line to the shape it is associated with, by the shape's id (the
    /// template 90's).
    /// </summary>
    public sealed class ShapeReference
    {
        public ShapeReference(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }
}
