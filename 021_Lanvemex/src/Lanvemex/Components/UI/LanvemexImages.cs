/*
 * Names the image keys for the small and large icons of the app and shape-drawing commands as
 * string constants, so code that asks for an icon uses a checked member instead of a typed
 * literal. Each value comes from nameof, so it equals the member's name. The keys come in pairs
 * that differ only in their 16 or 32 ending.
 */
namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The image keys of the commands of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c> (their small and large icons), each valued
    /// with its own name.
    /// </summary>
    public static class LanvemexImages
    {
        /// <summary>
        /// Because nameof produces the value, renaming a constant also renames the key it stands
        /// for, and an image registered under the old name would no longer be found.
        /// </summary>
        public const string CreateSinJacSetFileIconStack16 = nameof(CreateSinJacSetFileIconStack16);
        public const string CreateSinJacSetFileIconStack32 = nameof(CreateSinJacSetFileIconStack32);
        public const string SintralCheckIconStack16 = nameof(SintralCheckIconStack16);
        public const string SintralCheckIconStack32 = nameof(SintralCheckIconStack32);
        public const string OrderingIconStack16 = nameof(OrderingIconStack16);
        public const string OrderingIconStack32 = nameof(OrderingIconStack32);
        public const string SequenceEditorIconStack16 = nameof(SequenceEditorIconStack16);
        public const string SequenceEditorIconStack32 = nameof(SequenceEditorIconStack32);
        public const string SequenceListEditorIconStack16 = nameof(SequenceListEditorIconStack16);
        public const string SequenceListEditorIconStack32 = nameof(SequenceListEditorIconStack32);
        public const string SetupEditorIconStack16 = nameof(SetupEditorIconStack16);
        public const string SetupEditorIconStack32 = nameof(SetupEditorIconStack32);
        public const string DeleteMessageIconStack16 = nameof(DeleteMessageIconStack16);
        public const string DeleteMessageIconStack32 = nameof(DeleteMessageIconStack32);
        /// <summary>
        /// From here on the pairs name the shape icons: empty and filled ellipse and rectangle,
        /// closed empty and closed filled polygon, and open empty polygon.
        /// </summary>
        public const string EmptyEllipseByMelnoroIconStack16 = nameof(EmptyEllipseByMelnoroIconStack16);
        public const string EmptyEllipseByMelnoroIconStack32 = nameof(EmptyEllipseByMelnoroIconStack32);
        public const string FilledEllipseByMelnoroIconStack16 = nameof(FilledEllipseByMelnoroIconStack16);
        public const string FilledEllipseByMelnoroIconStack32 = nameof(FilledEllipseByMelnoroIconStack32);
        public const string EmptyRectangleByMelnoroIconStack16 = nameof(EmptyRectangleByMelnoroIconStack16);
        public const string EmptyRectangleByMelnoroIconStack32 = nameof(EmptyRectangleByMelnoroIconStack32);
        public const string FilledRectangleByMelnoroIconStack16 = nameof(FilledRectangleByMelnoroIconStack16);
        public const string FilledRectangleByMelnoroIconStack32 = nameof(FilledRectangleByMelnoroIconStack32);
        public const string ClosedEmptyPolygonByMelnoroIconStack16 = nameof(ClosedEmptyPolygonByMelnoroIconStack16);
        public const string ClosedEmptyPolygonByMelnoroIconStack32 = nameof(ClosedEmptyPolygonByMelnoroIconStack32);
        public const string ClosedFilledPolygonByMelnoroIconStack16 = nameof(ClosedFilledPolygonByMelnoroIconStack16);
        public const string ClosedFilledPolygonByMelnoroIconStack32 = nameof(ClosedFilledPolygonByMelnoroIconStack32);
        public const string OpenEmptyPolygonByMelnoroIconStack16 = nameof(OpenEmptyPolygonByMelnoroIconStack16);
        public const string OpenEmptyPolygonByMelnoroIconStack32 = nameof(OpenEmptyPolygonByMelnoroIconStack32);
        /// <summary>
        /// The last pair; every icon above has both a 16 and a 32 member written the same way, and
        /// a new icon keeps that pairing.
        /// </summary>
        public const string ManifoldFillByMelnoroIconStack16 = nameof(ManifoldFillByMelnoroIconStack16);
        public const string ManifoldFillByMelnoroIconStack32 = nameof(ManifoldFillByMelnoroIconStack32);
    }
}
