namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The default bulge values of a line, as the basic-data template 113 keeps them in a line's
    /// bulge meta data: whether they are made for an added line.
    /// </summary>
    public sealed class ShapeBulgeDefaults
    {
        public bool ForAdd { get; set; }

        public static ShapeBulgeDefaults CreateForAdd(bool forAdd) => new ShapeBulgeDefaults { ForAdd = forAdd };
    }

    /// <summary>
    /// The bulge change values of a line, as the basic-data template 113 keeps them in a line's
    /// bulge change meta data; the default holds none.
    /// </summary>
    public sealed class ShapeBulgeParams
    {
        public static ShapeBulgeParams CreateDefault() => new ShapeBulgeParams();
    }
}
