using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{

    /// <remarks>
    /// This interface is NOT XTerminal-relevant.
    /// </remarks>
    public interface ITelrozoTemplateSetter
    {
        /// <summary>
        /// Receives shape data for a template.
        /// </summary>
        void SetTemplateData(IShapeData shapeData);
    }

}
