/*
 * Supplies cursors from a resource dictionary by name. Each static property passes its own name,
 * through CallerMemberName, as the lookup key, so renaming a property changes which dictionary
 * entry it reads. A missing entry falls back to the arrow cursor, and every read performs a new
 * lookup because nothing is cached in this class.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Resources
{
	public class MouseCursorResource
	{
		private static readonly Helpers.ResourceDictionaryWrapper<MouseCursorResource> ResourceDictionaryWrapper;

		/// <summary>
		/// The wrapper is created once, when the type is first used, and is then shared by all
		/// properties.
		/// </summary>
		static MouseCursorResource()
		{
			ResourceDictionaryWrapper = new Helpers.ResourceDictionaryWrapper<MouseCursorResource>();
		}

		/// <summary>
		/// Reading HorizontalControlDimensioning looks up the key "HorizontalControlDimensioning",
		/// and the same pattern applies to every property below.
		/// </summary>
		public static Cursor HorizontalControlDimensioning => GetCursorFromDictionary();
		public static Cursor HorizontalDimensioning => GetCursorFromDictionary();
		public static Cursor Eraser => GetCursorFromDictionary();
		public static Cursor MarkingPoint => GetCursorFromDictionary();
		public static Cursor Move => GetCursorFromDictionary();
		public static Cursor MarkingPointMirrored => GetCursorFromDictionary();
		public static Cursor Mirroring => GetCursorFromDictionary();
		public static Cursor ShapePoint => GetCursorFromDictionary();
		public static Cursor ShapePointMirrored => GetCursorFromDictionary();
		public static Cursor Text => GetCursorFromDictionary();
		public static Cursor UnsetMirroring => GetCursorFromDictionary();
		public static Cursor VerticalControlDimensioning => GetCursorFromDictionary();
		public static Cursor VerticalDimensioning => GetCursorFromDictionary();
		public static Cursor CopyLineProperties => GetCursorFromDictionary();
		public static Cursor CopyMarkPointProperties => GetCursorFromDictionary();
		public static Cursor CopyDimension => GetCursorFromDictionary();
		public static Cursor CreateSymmetryPointToPoint => GetCursorFromDictionary();
		public static Cursor MirroringCustom => GetCursorFromDictionary();
		public static Cursor NewKnittingRange => GetCursorFromDictionary();
		public static Cursor ArrangePointsHorizontal => GetCursorFromDictionary();
		public static Cursor ArrangePointsVertical => GetCursorFromDictionary();
		public static Cursor RemovePointArrangement => GetCursorFromDictionary();
		public static Cursor MirrorPointsHorizontalOnOtherPoint => GetCursorFromDictionary();
		public static Cursor MirrorPointsVerticalOnOtherPoint => GetCursorFromDictionary();
		public static Cursor CombineFabricPieces => GetCursorFromDictionary();
		public static Cursor ResizeDiagonalRightBottom => GetCursorFromDictionary();
		public static Cursor ResizeDiagonalRightTop => GetCursorFromDictionary();
		public static Cursor ResizeHorizontal => GetCursorFromDictionary();
		public static Cursor ResizeVertical => GetCursorFromDictionary();
		public static Cursor MoveVertical => GetCursorFromDictionary();
		public static Cursor MoveHorizontal => GetCursorFromDictionary();
		
		/// <summary>
		/// The compiler fills in the key from the calling property's name, so the empty default
		/// only applies to explicit calls that pass nothing.
		/// </summary>
		private static Cursor GetCursorFromDictionary([CallerMemberName] string key = "")
		{
			var result = ResourceDictionaryWrapper.GetValue(key);
			// A missing key yields Cursors.Arrow rather than null.
			if (result == null)
				return Cursors.Arrow;
			// A value that exists but is not a Cursor yields null through the as cast.
			return result as Cursor;
		}
	}
}
