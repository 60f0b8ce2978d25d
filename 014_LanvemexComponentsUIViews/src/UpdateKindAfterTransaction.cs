/*
 * Bit flags choosing what to refresh after a transaction; Ignore selects nothing.
 */
using System;

namespace Lanvemex.Components.UI.Views
{
	[Flags]
	public enum UpdateKindAfterTransaction : byte
	{
		Ignore,
		ShapeLines = 1 << 0,
		ShapeMarks = 1 << 1
	}
}
