using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// The grading check's (<see cref="UsedFlagChecker.CheckGradingShapeData"/>) reads of the view models: the
	/// pattern element a shape element is filled with or a shape mark places, and a patterned
	/// colour's pattern.
	/// </summary>
	internal static class VIVGradingExtensions
	{
		public static UnionKeyOrId GetPatternElementKeyOrId(this IShapeElementViewModel element)
		{
			return element.ShapeElement.FillOptionsRef.FillPatternElement;
		}

		public static UnionKeyOrId GetPatternElementKeyOrId(this ITableItemShapeMarkViewModel mark)
		{
			return mark.PatternElement;
		}

		public static Key16 AsKey16(this FKey16 key)
		{
			return new Key16(key.Key);
		}

		/// <summary>
		/// The pattern a patterned colour is knitted as: the colours hold none.
		/// </summary>
		public static IColorPatternData GetPatternData(this IColorItemViewModel color)
		{
			return null;
		}
	}

	/// <summary>
	/// A patterned colour's pattern: the keys of the colours it is knitted with.
	/// </summary>
	internal interface IColorPatternData
	{
		IEnumerable<Key16> InternalKeys { get; }
	}
}
