using Lanvemex.Components.ViewModelFactory;
using System.Collections.ObjectModel;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XWS.J(elements, index) is elements[index]: SingleShapeBusiness.cs takes the shape
	/// element at an index of the single shape's elements (SBT).
	/// </summary>
	internal static class XWS
	{
		public static IShapeElementViewModel J(ReadOnlyObservableCollection<IShapeElementViewModel> elements, int index)
		{
			return elements[index];
		}
	}
}
