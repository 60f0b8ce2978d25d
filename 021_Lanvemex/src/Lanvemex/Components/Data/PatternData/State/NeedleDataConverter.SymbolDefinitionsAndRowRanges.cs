
namespace Lanvemex.Components.Data.PatternData.State;

/// <summary>
/// This class has all constant values for <see cref="NeedleData"/>.
/// </summary>
public static partial class NeedleDataConverter
{
	/// <summary>
	/// Has the values corresponding for <see cref="NeedleData"/>.
	/// </summary>
	/// <param name="IsValid">Whether a symbol is valid (which then appears in the needle data).</param>
	/// <param name="AuxiliaryId">Is the <see cref="SymbolId"/> corresponding to the symbol.</param>
	/// <param name="DescriptionId">Is the Description needed to further sub divide/detail ambiguous SymbolIds.</param>
	public readonly record struct SymbolDefinition(bool IsValid, SymbolId AuxiliaryId, AlternateNeedleActionDescriptionId DescriptionId = AlternateNeedleActionDescriptionId.Missing);

	/// <summary>
	/// Fills the table of symbol definitions, indexed by two 3-bit action ids. No enum or class maps
	/// a pair of 3-bit action ids to a symbol, so it fills nothing: every slot stays invalid,
	/// and every pair is treated as an unknown symbol.
	/// </summary>
	private static void InitializeSymbolDefinitions()
	{
	}
}

#region Rows


/// <summary> Holds needle data information/range for a row </summary>
/// <remarks> Span (Start and End range is in inclusive format) </remarks>
public sealed class RowRange<T> where T : struct
{
	/// <summary> Span [Start, End] range (in inclusive) format. </summary>
	public Span<int> Span { get; set; }

	/// <summary>
	/// The value applies to every index in Span, both ends included, so a span of 3 to 5 covers
	/// three positions and a span whose start equals its end covers one.
	/// </summary>
	public T Value { get; set; }
}

/// <summary>
/// Initialized for a particular symbol, contains a ascending range for each row used in that span till the end.
/// </summary>
/// <param name="span">Range for the Repeat.</param>
/// <param name="symbol">Symbol used in those rows.</param>
public sealed class RepeatRowRange(Span<int> span, SymbolId symbol)
{
	/// <summary> Span [Start, End] range (in inclusive) format. </summary>
	public Span<int> Span { get; set; } = span;
	/// <summary> Symbol used in those rows. </summary>
	public SymbolId Symbol { get; set; } = symbol;
	/// <summary> How the rows repeat (kept as set; the jacquard transition design looks for the annular one). </summary>
	public RepeatKind RepeatKind { get; set; }
}

/// <summary>
/// How the rows of a repeat row range repeat: the annular repeat of a circular machine, the only
/// kind, so a range is annular unless set otherwise.
/// </summary>
public enum RepeatKind
{
	Annularly
}

/// <summary>
/// Initialized with a start, end range and colors.
/// </summary>
/// <param name="span">Range for the Search.</param>
/// <param name="colorFront">Color Front for the Search.</param>
/// <param name="colorRear">Color Rear for the Search.</param>
/// <param name="isOutsideForm">Whether the row is outside form from the tenter area (for knit only).</param>
public sealed class SearchRowRange(Span<int> span, Key16 colorFront, Key16 colorRear, bool isOutsideForm)
{
	/// <summary> Span [Start, End] range (in inclusive) format. </summary>
	public Span<int> Span { get; set; } = span;

	/// <summary>
	/// Gets the <see cref="Key16"/> for this row; setting it sets <see cref="ColorFront"/>.
	/// </summary>
	public Key16 Color
	{
		// Outside the form the rear colour is reported instead of the front one; changing
		// IsOutsideForm changes what Color returns without touching either stored colour.
		get => IsOutsideForm ? ColorRear : ColorFront;
		// The setter always writes ColorFront, even while IsOutsideForm is true, so a value set
		// here is not read back from Color until IsOutsideForm becomes false.
		set => ColorFront = value;
	}

	/// <summary> Color Front for this row. </summary>
	public Key16 ColorFront { get; set; } = colorFront;
	/// <summary> Color Rear for this row. </summary>
	public Key16 ColorRear { get; set; } = colorRear;
	/// <summary> Whether the row is outside the form (tenter area) or not (for knit only). </summary>
	public bool IsOutsideForm { get; set; } = isOutsideForm;
}
#endregion
