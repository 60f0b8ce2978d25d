namespace Lanvemex.Components.Business
{

    /// <summary>
    /// Helper class for the <see cref="DrawingAttributeKind"/> enum.
    /// </summary>
    static public class DrawingAttributeHelper
    {

        /// <summary>
        /// Determines whether the specified kind is a rear drawing attribute.
        /// </summary>
        /// <param name="kind">The drawing attribute kind.</param>
        public static bool IsRear(DrawingAttributeKind kind)
        {
            // Only these seven kinds count as rear; every other kind, including any added to the
            // enum later, returns false unless it is listed here.
            return kind == DrawingAttributeKind.SelectedColorSide
                || kind == DrawingAttributeKind.NeedlesActionFront
                || kind == DrawingAttributeKind.NeedlesActionBack
                || kind == DrawingAttributeKind.BackLoopFront
                || kind == DrawingAttributeKind.BackLoopBack
                || kind == DrawingAttributeKind.PoleFront
                || kind == DrawingAttributeKind.PoleBack
                    ? true
                    : false;
        }

    } // class

} // namespace
