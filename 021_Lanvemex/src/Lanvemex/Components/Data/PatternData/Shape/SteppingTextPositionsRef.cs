using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>Defines positions of texts.</summary>
	public interface ISteppingTextPositionsRef : IDataContractRef {
		/// <summary>Copy the values to target</summary>
		/// <param name="target">target object</param>
		void CopyTo([NotNull] ISteppingTextPositionsRef target);

		/// <summary>Gets or sets the position of start text.</summary>
		Position<int> StartPosition { get; set; }

		/// <summary>Gets or sets the position of geometry text.</summary>
		Position<int> GeometryPosition { get; set; }

		/// <summary>Gets or sets the position of end text.</summary>
		Position<int> EndPosition { get; set; }

		/// <summary>Gets or sets the position of shape mark text.</summary>
		Position<int> ShapeMarkPosition { get; set; }

		/// <summary>Gets or sets the position of knitting range text.</summary>
		Position<int> KnittingRangePosition { get; set; }
	} //interface

	/// <summary>Defines properties of <see cref="ISteppingTextPositionsRef"/>.</summary>
	public enum SteppingTextPositionsRefProperties {
		/// <summary>Specifies <see cref="ISteppingTextPositionsRef.StartPosition"/></summary>
		StartPosition,

		/// <summary>Specifies <see cref="ISteppingTextPositionsRef.GeometryPosition"/></summary>
		GeometryPosition,

		/// <summary>Specifies <see cref="ISteppingTextPositionsRef.EndPosition"/></summary>
		EndPosition,

		/// <summary>Specifies <see cref="ISteppingTextPositionsRef.ShapeMarkPosition"/></summary>
		ShapeMarkPosition,

		/// <summary>Specifies <see cref="ISteppingTextPositionsRef.KnittingRangePosition"/></summary>
		KnittingRangePosition,
	} //enum SteppingTextPositionsRefProperties
}
