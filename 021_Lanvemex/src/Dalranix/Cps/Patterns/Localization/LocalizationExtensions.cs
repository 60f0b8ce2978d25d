using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Linq;

namespace Dalranix.Cps.Patterns.Localization
{
	/// <summary>
	/// The table members the localizer calls in this form, over the tables:
	/// a presenter's tables are those of its table data; a table of a localized element that "refers
	/// to" the merged table is one the element no longer holds itself, so its table lookup
	/// (FindTableData) reaches the presenter's.
	/// </summary>
	internal static class LocalizationExtensions
	{
		public static ITable[] GetTables(this ITableDataPresenter presenter)
		{
			return presenter.Tables.Tables;
		}

		public static ITableRefBase[] GetTableRefs(this ITableDataPresenter presenter)
		{
			return presenter.Tables.TablesRef;
		}

		public static ITable GetTable(this ITableDataPresenter presenter, TableKind kind)
		{
			return presenter.Tables.Tables.FirstOrDefault(table => table.Kind == kind);
		}

		public static void SetTable(this ITableDataPresenter presenter, TableKind kind)
		{
			//-- A motif always reads its own tables (its state's FindTableData): it keeps them
			if ((presenter as IPatternElementData)?.PatternElementKind == PatternElementKind.Motif)
			{
				return;
			}
			presenter.Tables.RemoveTable(kind);
		}

		public static T TableOfRef<T>(this ITableDataPresenter presenter, TableKind kind) where T : ITableRefBase
		{
			return presenter.Tables.TableOfRef<T>(kind);
		}

		//-- The knitting element references of a shape's single shapes, in this form
		//-- (a key where the reference holds one, else none), over the references (UnionKeyOrId)

		private static FKey16? AsKey(UnionKeyOrId reference)
		{
			return reference.IsKey ? reference.Key : null;
		}

		private static FKey16? AsKey(UnionKeyOrId? reference)
		{
			return reference.HasValue ? AsKey(reference.Value) : null;
		}

		/// <summary>
		/// The single shapes of all sizes of the shape.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<ISingleShape> GetShapeElements(this IShapeData shape)
		{
			return shape.GetSingleShapesOfAllGroups();
		}

		/// <summary>
		/// The single shape's own knitting element (the element or needle action it is filled with).
		/// </summary>
		public static FKey16? GetSingleShapeKey(this ISingleShape singleShape)
		{
			return AsKey(singleShape.FillKnittingElementOrNeedleAction);
		}

		public static void SetSingleShapeKey(this ISingleShape singleShape, FKey16 key)
		{
			singleShape.FillKnittingElementOrNeedleAction = key;
		}

		public static IStartDataRef GetStart(this ISingleShape singleShape)
		{
			return singleShape.StartDataRef;
		}

		/// <summary>
		/// The start's element (instance), and the elements it runs in and out with: its doubling and
		/// inverse doubling elements.
		/// </summary>
		public static FKey16? GetInstance(this IStartDataRef start)
		{
			return AsKey(start.StartElementKeyOrId);
		}

		public static void SetInstance(this IStartDataRef start, FKey16 key)
		{
			start.StartElementKeyOrId = key;
		}

		public static FKey16? GetInfeed(this IStartDataRef start)
		{
			return AsKey(start.DoublingElementKeyOrId);
		}

		public static void SetInfeed(this IStartDataRef start, FKey16 key)
		{
			start.DoublingElementKeyOrId = key;
		}

		public static FKey16? GetOutfeed(this IStartDataRef start)
		{
			return AsKey(start.InverseDoublingElementKeyOrId);
		}

		public static void SetOutfeed(this IStartDataRef start, FKey16 key)
		{
			start.InverseDoublingElementKeyOrId = key;
		}

		/// <summary>
		/// A shape line's own knitting element (its bind-off element).
		/// </summary>
		public static FKey16? GetReferenceLineEdge(this ITableItemRefShapeLine line)
		{
			return AsKey(line.BindOffKnittingElement);
		}

		public static void SetReferenceLineEdge(this ITableItemRefShapeLine line, FKey16 key)
		{
			line.BindOffKnittingElement = key;
		}

		public static IFadeOutRef GetFade(this ITableItemRefShapeLine line)
		{
			return line.FadeOut;
		}

		public static INarrowingRef GetNarrows(this ITableItemRefShapeLine line)
		{
			return line.Narrowing;
		}

		public static IWideningRef GetWidens(this ITableItemRefShapeLine line)
		{
			return line.Widening;
		}

		public static IMultiStepNarrowingRef GetMultiStepNarrow(this ITableItemRefShapeLine line)
		{
			return line.MultiStepNarrowing;
		}

		public static IMultiStepWideningRef GetMultiStepWiden(this ITableItemRefShapeLine line)
		{
			return line.MultiStepWidening;
		}

		/// <summary>
		/// The element a fade-out, narrowing or widening is filled with.
		/// </summary>
		public static FKey16? GetShapeKey(this IFadeOutRef reference)
		{
			return AsKey(reference.FillingUnionKeyOrId);
		}

		public static void SetShapeKey(this IFadeOutRef reference, FKey16 key)
		{
			reference.FillingUnionKeyOrId = key;
		}

		public static FKey16? GetShapeKey(this INarrowingRef reference)
		{
			return AsKey(reference.FillingUnionKeyOrId);
		}

		public static void SetShapeKey(this INarrowingRef reference, FKey16 key)
		{
			reference.FillingUnionKeyOrId = key;
		}

		public static FKey16? GetShapeKey(this IWideningRef reference)
		{
			return AsKey(reference.FillingUnionKeyOrId);
		}

		public static void SetShapeKey(this IWideningRef reference, FKey16 key)
		{
			reference.FillingUnionKeyOrId = key;
		}

		public static FKey16? GetShapeKey(this IMultiStepNarrowingRef reference)
		{
			return AsKey(reference.FillingUnionKeyOrId);
		}

		public static void SetShapeKey(this IMultiStepNarrowingRef reference, FKey16 key)
		{
			reference.FillingUnionKeyOrId = key;
		}

		public static FKey16? GetShapeKey(this IMultiStepWideningRef reference)
		{
			return AsKey(reference.FillingUnionKeyOrId);
		}

		public static void SetShapeKey(this IMultiStepWideningRef reference, FKey16 key)
		{
			reference.FillingUnionKeyOrId = key;
		}

		/// <summary>
		/// A shape mark's knitting element, and the pattern element it refers to (a single shape's
		/// element, remapped by the pattern element keys).
		/// </summary>
		public static FKey16? GetShapeKey_Key(this ITableItemRefShapeMark mark)
		{
			return AsKey(mark.KnittingElement);
		}

		public static void SetShapeKey_Key(this ITableItemRefShapeMark mark, FKey16 key)
		{
			mark.KnittingElement = key;
		}

		public static FKey16? GetRefPoint1LineEdge(this ITableItemRefShapeMark mark)
		{
			return AsKey(mark.PatternElement);
		}

		public static void SetRefPoint1LineEdge(this ITableItemRefShapeMark mark, FKey16 key)
		{
			mark.PatternElement = key;
		}

		/// <summary>
		/// A range attribute's fill element.
		/// </summary>
		public static FKey16? GetShapeKey_Key(this ITableItemRefRangeAttribute attribute)
		{
			return AsKey(attribute.FillElement);
		}

		public static void SetShapeKey_Key(this ITableItemRefRangeAttribute attribute, FKey16 key)
		{
			attribute.FillElement = key;
		}

		public static Key16 AsKey16(this FKey16 key)
		{
			return new Key16(key.Key);
		}

		public static FKey16 AsFKey16(this Key16 key)
		{
			return new FKey16(key);
		}

		/// <summary>
		/// The elements (base and additional) of a single shape.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<IShapeElement> GetElements(this ISingleShape singleShape)
		{
			return singleShape.AllShapeElements;
		}

		public static IDefaultShapeLineValues GetDefaultShapeLineValues(this IShapeElement element)
		{
			return element.DefaultShapeLineValues;
		}

		public static IShapeElementFillOptionsRef GetFillOptions(this IShapeElement element)
		{
			return element.FillOptionsRef;
		}

		//-- The six knitting element references of an element's default line values, in their
		//-- order: bind-off, fade-out, narrowing, widening, multi-step narrowing and widening fillings

		public static FKey16? GetDefaultInfeedValues_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.BindOffKnittingElement);
		}

		public static void SetDefaultInfeedValues_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.BindOffKnittingElement = key;
		}

		public static FKey16? GetDefaultKnittingParameters_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.FadeOutFillingUnionKeyOrId);
		}

		public static void SetDefaultKnittingParameters_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.FadeOutFillingUnionKeyOrId = key;
		}

		public static FKey16? GetDefaultOutfeedValues_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.NarrowingFillingUnionKeyOrId);
		}

		public static void SetDefaultOutfeedValues_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.NarrowingFillingUnionKeyOrId = key;
		}

		public static FKey16? GetDefaultPatternEndPositions_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.WideningFillingUnionKeyOrId);
		}

		public static void SetDefaultPatternEndPositions_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.WideningFillingUnionKeyOrId = key;
		}

		public static FKey16? GetDefaultPatternStartPositions_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.MultiStepNarrowingFillingUnionKeyOrId);
		}

		public static void SetDefaultPatternStartPositions_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.MultiStepNarrowingFillingUnionKeyOrId = key;
		}

		public static FKey16? GetDefaultStitchBorderPositions_Key(this IDefaultShapeLineValues values)
		{
			return AsKey(values.MultiStepWideningFillingUnionKeyOrId);
		}

		public static void SetDefaultStitchBorderPositions_Key(this IDefaultShapeLineValues values, FKey16 key)
		{
			values.MultiStepWideningFillingUnionKeyOrId = key;
		}

		/// <summary>
		/// An element's border and fill elements.
		/// </summary>
		public static FKey16? GetFillDefaultBorderOptions_Key(this IShapeElementFillOptionsRef options)
		{
			return AsKey(options.BorderElement);
		}

		public static void SetFillDefaultBorderOptions_Key(this IShapeElementFillOptionsRef options, FKey16 key)
		{
			options.BorderElement = key;
		}

		public static FKey16? GetFillDefaultFillOptions_Key(this IShapeElementFillOptionsRef options)
		{
			return AsKey(options.FillElement);
		}

		public static void SetFillDefaultFillOptions_Key(this IShapeElementFillOptionsRef options, FKey16 key)
		{
			options.FillElement = key;
		}

		/// <summary>
		/// The rows that hold the knitting element (a key in their knitting element keys that the
		/// element's presenter resolves to its host, with any region bits) set their keys again, so the state takes the change of
		/// those rows: an element's regions are kept in the rows' keys themselves.
		/// </summary>
		public static void UpdateRowRegion(this IPatternElementData patternElement, FKey16 knittingElementKey)
		{
			var host = patternElement.GetKnittingElementHost(knittingElementKey);
			foreach (var row in patternElement.StateData.Rows)
			{
				if (host != null && !row.IsDefault(NeedleDataKind.KeKeys))
				{
					var keKeys = row.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
					if (keKeys.Occurrences.Any(key => patternElement.GetKnittingElementHost(key) == host))
					{
						row.Set(NeedleDataKind.KeKeys, keKeys.GetWriteable());
					}
				}
			}
		}

		/// <summary>
		/// A default entry is one the program set up itself (its automatic flag).
		/// </summary>
		public static bool IsDefaultEntry(this ITableItemBase item)
		{
			return item.IsAutomatic;
		}

		/// <summary>
		/// A special entry is one that stands for no direct machine value.
		/// </summary>
		public static bool IsSpecialEntry(this ITableItemBase item)
		{
			return !item.IsDirectValue;
		}

		/// <summary>
		/// A parameter entry's default entries are its direct values, which every table holds.
		/// </summary>
		public static bool IsDefaultEntry(this ITableItemRefParameterBase item)
		{
			return item.IsDirectValue;
		}

		/// <summary>
		/// Any entry but a parameter entry's direct value.
		/// </summary>
		public static bool IsSpecialEntry(this ITableItemRefBase item)
		{
			var parameterItem = item as ITableItemRefParameterBase;
			return parameterItem == null || !parameterItem.IsDirectValue;
		}

		/// <summary>
		/// The key itself where the table doesn't hold it, else a key the table generates.
		/// </summary>
		public static Key16 GetUniqueKey(this Key16 key, ITable table)
		{
			if (table.ContainsKey(key))
			{
				table.GenerateKey(ref key);
			}
			return key;
		}
	}
}
