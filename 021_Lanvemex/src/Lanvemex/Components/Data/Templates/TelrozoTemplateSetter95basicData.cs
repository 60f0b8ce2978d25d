namespace Lanvemex.Components.Data.Templates {

    public sealed partial class TelrozoTemplateSetter95basicData : ITelrozoTemplateSetter {
        /// <summary>
        /// creates a new instance of this class.
        /// </summary>
        public TelrozoTemplateSetter95basicData() { }

        /// <summary>
        /// The template's data (the double stitch of the standard modules) is shown in no piece of
        /// this class, so it writes nothing into the shape.
        /// </summary>
        public void SetTemplateData(Lanvemex.Components.Data.PatternData.Shape.IShapeData shapeData) { }
    }
}
