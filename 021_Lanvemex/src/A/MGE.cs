using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MGE.J(element) is element.DefaultShapeLineValuesViewModel: SingleShapeBusiness.cs
	/// reads from it, through TWS, the union key a removed element hands back to its caller, and the
	/// element view model's default line values are its one member that holds such keys.
	/// </summary>
	internal static class MGE
	{
		public static IDefaultShapeLineValuesViewModel J(IShapeElementViewModel element)
		{
			return element.DefaultShapeLineValuesViewModel;
		}
	}
}
