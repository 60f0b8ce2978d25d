#region Usings

using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;

#endregion

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Class that represents a notification for TELROZO template changed, applied or loaded.
    /// </summary>
    public class TelrozoTemplateChangeMessage : IEventAggregatorMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelrozoTemplateChangeMessage"/> class.
        /// </summary>
        /// <param name="shapeData">The loaded/applied/remove telrozo template shape data.</param>
        public TelrozoTemplateChangeMessage(IShapeData shapeData)
        {
            // The shape data is set only here and passed through as given; a null value is not
            // rejected.
            this.ShapeData = shapeData;
        }

        /// <summary>
        /// Gets the TELROZO ShapeData to apply on the Hmi.
        /// </summary>
        public IShapeData ShapeData { get; private set; }
    }
}
