/*
 * Contract for identifying a region of a knitting element from a given row and needle under a
 * pattern state, returning the result as an array of bit arrays and exposing the encircling
 * rectangle's first and last needle and row.
 */
using System.Collections;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A;

[Guid("27CA80F3-2BFF-4A7F-A2EB-8E63C5426B0D")]
public interface IKnittingRegionIdentifier
{
	/// <summary>
	/// The first and last needle and row values together bound the encircling rectangle.
	/// </summary>
	int EncirclingRectangleFirstNeedle { get; }

	int EncirclingRectangleFirstRow { get; }

	int EncirclingRectangleLastNeedle { get; }

	int EncirclingRectangleLastRow { get; }

	BitArray[] Identify(IStateDataBase state, IRegionizedKnittingElementData knittingElement, int rowNo, int needleNo, bool extendToRectangle);
}
