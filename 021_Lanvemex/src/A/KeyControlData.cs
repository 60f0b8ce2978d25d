using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// The knitting element that a range attribute of an old file names by its key: the range attribute
	/// item's legacy load (A/TableItemRefRangeAttribute.cs) creates it with that key as the control data of kind KnittingElement.
	/// It keeps the key as set and otherwise what a control data of no known value keeps.
	/// </summary>
	internal sealed class KnittingElementKeyControlData : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.KnittingElement;

		public Key16 Key { get; set; }
	}

	/// <summary>
	/// The structure that a range attribute of an old file names by its key, as
	/// <see cref="KnittingElementKeyControlData"/> for the kind Structure.
	/// </summary>
	internal sealed class StructureKeyControlData : KindOnlyControlData
	{
		public override ControlDataKind Kind => ControlDataKind.Structure;

		public Key16 Key { get; set; }
	}
}
