namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The garment a shape data describes: its general information.
    /// </summary>
    public sealed class ShapeGarment
    {
        /// <summary>
        /// The garment's general information.
        /// </summary>
        public ShapeGarmentGeneralInfo GeneralInfo { get; } = new ShapeGarmentGeneralInfo();
    }

    /// <summary>
    /// The general information of a garment that new fabric pieces take.
    /// </summary>
    public sealed class ShapeGarmentGeneralInfo
    {
        /// <summary>
        /// The fabric group of the garment, kept as set.
        /// </summary>
        public int FabricGroupId { get; set; }
    }
}
